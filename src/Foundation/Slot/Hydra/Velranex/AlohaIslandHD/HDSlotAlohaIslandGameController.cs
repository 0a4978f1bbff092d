/*
 * Controller for the AlohaIslandHD slot game that runs the base Awake setup, then turns on two
 * static paychart settings.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlohaIslandHD
{
	public class HDSlotAlohaIslandGameController : SGSlotGameController<AlohaIslandHDSlotGame>
	{
		public HDSlotAlohaIslandGameController() : base() { }
		
		protected override void Awake()
		{
			base.Awake();
			
			// These flags are static on HydraReelSlotGame, so setting them applies to every user
			// of that class, not only this controller.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
