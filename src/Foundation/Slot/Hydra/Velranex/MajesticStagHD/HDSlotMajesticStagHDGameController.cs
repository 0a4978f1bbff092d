/*
 * Controller for the MajesticStagHD game; after base Awake it sets two static HydraReelSlotGame
 * flags so paycharts are dashboard-controlled and drawn over the game.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MajesticStagHD
{
    public class HDSlotMajesticStagHDGameController : SGSlotGameController<MajesticStagHDSlotGame>
    {
        public HDSlotMajesticStagHDGameController()
        {
        }

        protected override void Awake()
        {
            base.Awake();
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
