/*
 * Holds one wheel prize: the wheel segment it belongs to plus the value handed to PhantomPrize.
 * Clone builds a new prize from both values.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.CashWizardFeaturingQuickHit {
	public class CashWizardFeaturingQuickHitWheelPrize : PhantomPrize, IPrize<CashWizardFeaturingQuickHitWheelPrize>

	{
		private int _iWheelSegment;
		
		public CashWizardFeaturingQuickHitWheelPrize(int iWheelSegmentIn, long iPrizeIn) : base(iPrizeIn) {
			_iWheelSegment = iWheelSegmentIn;
		}
		
		public int iWheelSegment {
			get {
				return _iWheelSegment;
			}
		}
		
		public CashWizardFeaturingQuickHitWheelPrize Clone() {
			return new CashWizardFeaturingQuickHitWheelPrize(iWheelSegment, iPrizeValue);
		}
		
	}
}
