/*
 * Drives the attached slot game and sets three static reel-game flags once base setup finishes.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.RebelWild
{
	[RequireComponent(typeof(RebelWildSlotGame))]
	public class HDSlotRebelWildGameController : SGSlotGameController<RebelWildSlotGame>
	{

		protected override void Awake()
		{
			base.Awake();
			// This flag is turned off, while the two after it are turned on.
			HydraReelSlotGame.CONFIG_UsingInGameDashboard = false;
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
