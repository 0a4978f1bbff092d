/*
 * Requires a FuDaoLeSlotGame component and, after base startup, turns on two shared paychart
 * display flags.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FuDaoLe
{
    /// <summary>
    /// HD_FuDaoLe
    /// </summary>
    [RequireComponent(typeof(FuDaoLeSlotGame))]
    public class HDFuDaoLeGameController : SGSlotGameController<FuDaoLeSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();
            
            // These fields are static, so the change affects every HydraReelSlotGame, not only
            // this controller.
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts  = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
