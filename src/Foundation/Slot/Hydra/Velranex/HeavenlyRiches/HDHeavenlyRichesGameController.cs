/*
 * Drives the Heavenly Riches slot game; after base setup on wake it switches on two static
 * paychart settings of HydraReelSlotGame.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HeavenlyRiches
{
    [RequireComponent(typeof(HeavenlyRichesSlotGame))]
    public class HDHeavenlyRichesGameController : SGSlotGameController<HeavenlyRichesSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();
            // These are static flags, so the change reaches every reader of HydraReelSlotGame, not
            // only this game.
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }

    }
}
