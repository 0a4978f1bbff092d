/*
 * Unity controller for the party slot game; after base Awake it sets two static HydraReelSlotGame
 * flags so the dashboard controls paycharts and the game renders behind them.
 */
using UnityEngine;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.PlayboyDontStopTheParty
{
    [RequireComponent(typeof(PlayboyDontStopThePartySlotGame))]
    public class SlotPlayboyDontStopThePartyGameController : SGSlotGameController<PlayboyDontStopThePartySlotGame>
    {
        protected override void Awake()
        {
            base.Awake();

            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
