/*
 * Drives the attached slot game and turns on two static reel-game flags once base setup finishes.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitsWRFGF
{
	[RequireComponent(typeof(QuickHitsWRFGFSlotGame))]
	public class SlotQuickHitsWRFGFGameController : SGSlotGameController<QuickHitsWRFGFSlotGame>
	{

		protected override void Awake()
		{
			base.Awake();

            // These flags are static, so every reel game shares them.
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
