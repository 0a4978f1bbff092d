namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// One task of a spin's bonus queue: a bonus round or a free-spin round, with how it is shown.
	/// </summary>
	public class BonusInformation
	{
		public int             iUniqueID = -1;
		public BonusRoundTasks eTaskType = BonusRoundTasks.BONUS;
		public bool  bNeedToShowTriggeredText;
		public bool  bNeedsToShowPaylineInfo;
		public bool  m_bUsePayoutTaskQueue;
		/// <summary>
		/// Milliseconds the trigger is shown before the task starts.
		/// </summary>
		public float fTimeToShowTriggered;
		public float fTimeToTransitionOutOf;
		public int   iFreeSpinCount;
		public WinningLineInfo line = new WinningLineInfo();
	}
}
