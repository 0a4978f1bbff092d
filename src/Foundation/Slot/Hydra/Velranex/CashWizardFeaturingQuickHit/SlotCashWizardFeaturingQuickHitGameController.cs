/*
 * When the component wakes, it runs the base setup and then sets two static HydraReelSlotGame
 * flags; being static, they apply wherever that class reads them.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.CashWizardFeaturingQuickHit {
	[RequireComponent(typeof(CashWizardFeaturingQuickHitSlotGame))]
	public class SlotCashWizardFeaturingQuickHitGameController : SGSlotGameController<CashWizardFeaturingQuickHitSlotGame> {
		protected override void Awake() {
			base.Awake();

			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}

}
