/*
 * After the base controller's Awake runs, sets two static HydraReelSlotGame configuration flags to
 * true, which apply to the type rather than to this instance.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ChinaRiverHD
{
	public class HDSlotChinaRiverGameController : SGSlotGameController<ChinaRiverHDSlotGame>
	{
		#region Overrides
		protected override void Awake() 
		{			
			base.Awake();

			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
		}
		#endregion
	}
}
