/*
 * Configures a slot game controller whose Awake, after base setup, switches on two static paychart
 * display flags.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.CashWaveHD
{
	public class HDSlotCashWaveHDGameController : SGSlotGameController<CashWaveHDSlotGame>
	{
		protected override void Awake()
		{
			base.Awake();
			// These fields are static, so the values are shared across everything that reads
			// HydraReelSlotGame's settings.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
