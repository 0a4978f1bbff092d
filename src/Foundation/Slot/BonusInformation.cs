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
		public bool  bNeedToShowFreeSpinsRemainText;
		public bool  bNeedsToShowPaylineInfo;
		public bool  bHideHUDItems;
		public bool  m_bUsePayoutTaskQueue;
		/// <summary>
		/// Milliseconds the trigger is shown before the task starts.
		/// </summary>
		public float fTimeToShowTriggered;
		public float fTimeToTransitionOutOf;
		public int   iFreeSpinCount;
		public WinningLineInfo line = new WinningLineInfo();
		public PhantomArrayList<BonusInformation> m_TaskQueue = new PhantomArrayList<BonusInformation>();

		/// <summary>
		/// Of a free-spin round: the bonus tasks that run when it starts, before its first spin.
		/// </summary>
		public PhantomArrayList<BonusInformation> GetTaskQueue()
		{
			return m_TaskQueue;
		}
	}
}
