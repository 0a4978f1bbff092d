/*
 * Unity controller for the slot game component it requires; its Awake runs base setup, then sets
 * three static HydraReelSlotGame configuration flags.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitsRichesBlackGoldWild
{
	[RequireComponent(typeof(QuickHitsRichesBlackGoldWildSlotGame))]
	public class SlotQuickHitsRichesBlackGoldWildGameController : SGSlotGameController<QuickHitsRichesBlackGoldWildSlotGame>
	{
		protected override void Awake()
		{
			base.Awake();
			
			// These are static fields, so the values apply process-wide rather than only to this
			// instance.
			HydraReelSlotGame.CONFIG_UsingInGameDashboard = false;
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
