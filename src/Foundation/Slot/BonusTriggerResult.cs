namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Whether a spin triggers a bonus: the game's check reads the spin results of the previous
	/// frame; BonusTypeTriggered is -1 when nothing changes.
	/// </summary>
	public abstract class BonusTriggerResult : IResult
	{
		public delegate int DoCheckForBonus(SpinResult sr);

		public int BonusTypeTriggered = -1;
		protected DoCheckForBonus check;

		protected BonusTriggerResult(DoCheckForBonus b)
		{
			check = b;
		}

		public abstract void SetupResult(Frame lPreviousResults);

		public void Cleanup()
		{
		}
	}
}
