/*
 * Bonus-trigger result that runs the inherited check on each SpinResult in the previous frame and
 * stores the outcome in BonusTypeTriggered. When the frame holds several spin results, the last
 * one checked decides the value.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondWinnersHD
{
	public class DiamondWinnersHDBonusTriggerResult : BonusTriggerResult, IResult
	{
		public DiamondWinnersHDBonusTriggerResult (BonusTriggerResult.DoCheckForBonus b) :
			base (b)
		{
		}

		public override void SetupResult (Frame lPreviousResults)
		{
			foreach (IResult result in lPreviousResults.fFrame) {
				if (result is SpinResult) {
					BonusTypeTriggered = check (result as SpinResult);
				}
			}
		}
	}
}
