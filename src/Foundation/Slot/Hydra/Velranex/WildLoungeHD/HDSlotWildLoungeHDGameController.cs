/*
 * Game controller bound to a WildLoungeHDSlotGame component; after the base Awake it sets two
 * static HydraReelSlotGame paychart flags to true.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.WildLoungeHD
{
	[RequireComponent(typeof(WildLoungeHDSlotGame))]
	public class HDSlotWildLoungeHDGameController : SGSlotGameController<WildLoungeHDSlotGame>
	{
		protected override void Awake()
		{
			base.Awake();
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
