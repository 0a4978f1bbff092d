/*
 * Unity controller for this slot game. It requires the game component on the same object and, on
 * wake, sets two static flags on the game class.
 */
using UnityEngine;
using RENNOTIA;
using RENNOTIA.Common.Configuration;
using RENNOTIA.Foundation.Slot.Core;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.BettyBoopFortuneTeller;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.BettyBoopFortuneTeller
{
	[RequireComponent(typeof(BettyBoopFortuneTellerSlotGame))]
	public class SlotBettyBoopFortuneTellerGameController : SGSlotGameController<BettyBoopFortuneTellerSlotGame>
	{
		protected override void Awake()
		{
			base.Awake();

			// These are static, so they apply to every instance of the game class.
			BettyBoopFortuneTellerSlotGame.CONFIG_DashboardControlsPaycharts = true;
			BettyBoopFortuneTellerSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
