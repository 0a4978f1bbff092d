namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A bonus round has ended, with what it paid.
	/// </summary>
	public class SlotEventBonusEnded : SlotEvent
	{
		public long creditsPaid;
		public SlotMachineDenominations denomination;
		public bool bDreamWorld;
		public bool bDoingFreeSpins;
		public int  iBonusID;

		public SlotEventBonusEnded(long creditsPaid, SlotMachineDenominations denomination, bool bDreamWorld, bool bDoingFreeSpins, int iBonusID)
			: base(SlotEventTypes.BONUS_ENDED)
		{
			this.creditsPaid     = creditsPaid;
			this.denomination    = denomination;
			this.bDreamWorld     = bDreamWorld;
			this.bDoingFreeSpins = bDoingFreeSpins;
			this.iBonusID        = iBonusID;
		}
	}
}
