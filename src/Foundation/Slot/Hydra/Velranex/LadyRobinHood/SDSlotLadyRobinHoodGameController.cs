using RENNOTIA;
using UnityEngine;

using FullInspector;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.LadyRobinHood {
	/// <summary>
	/// Override of SGSlotGameController which customizes the controller for SDSlotLadyRobinHoodGame
	/// </summary>
	public class SDSlotLadyRobinHoodGameController : SGSlotGameController<LadyRobinHoodSlotGame> {
		/// <summary>
		/// Default constructor
		/// </summary>
		public SDSlotLadyRobinHoodGameController(){
		}
		protected override void Awake() {
			// Runs the shared controller setup first; the paytable flags are set after it.
			base.Awake ();
			// These are static settings on HydraReelSlotGame, so they apply to every game of that
			// type, not just this controller.
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
		}
	}
}
