/*
 * Drives a DiamondWinnersHD slot game, and on Awake sets two static HydraReelSlotGame flags after
 * the base finds the required game component.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondWinnersHD
{
	[RequireComponent(typeof(DiamondWinnersHDSlotGame))]
	public class HDSlotDiamondWinnersHDGameController : SGSlotGameController<DiamondWinnersHDSlotGame>
	{
		protected override void Awake()
		{
			base.Awake();
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
