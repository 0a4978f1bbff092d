/*
 * After the base controller's Awake setup, turns on two HydraReelSlotGame paychart configuration
 * flags.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.SuperRedPhoenix
{
    using UnityEngine;

    [RequireComponent(typeof(SuperRedPhoenixSlotGame))]
    public class SlotSuperRedPhoenixGameController : SGSlotGameController<SuperRedPhoenixSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();

            // Set after base.Awake so these values replace anything the base setup assigns.
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
