/*
 * Unity controller for the Mayan Treasures slot; Awake runs base setup, then sets two static
 * HydraReelSlotGame flags, which apply to every game in the process.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures
{
	[RequireComponent(typeof(MayanTreasuresSlotGame))]
	public class HDSlotMayanTreasuresGameController : SGSlotGameController<MayanTreasuresSlotGame>
	{
		protected override void Awake()
		{
			base.Awake ();

			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
		}
	}
}
