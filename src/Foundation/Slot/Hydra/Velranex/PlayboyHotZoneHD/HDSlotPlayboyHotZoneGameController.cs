/*
 * Unity controller for the Hot Zone HD game; RequireComponent keeps its game component on the same
 * object, and Awake sets two static HydraReelSlotGame paychart flags after base setup.
 */
using UnityEngine;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;

#pragma warning disable 0618 // obsolete warning
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.PlayboyHotZoneHD
{
    [RequireComponent(typeof(PlayboyHotZoneHDSlotGame))]
    public class HDSlotPlayboyHotZoneGameController : SGSlotGameController<PlayboyHotZoneHDSlotGame>
    {
        protected override void Awake()
        {
			base.Awake();

            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}

    }

}
