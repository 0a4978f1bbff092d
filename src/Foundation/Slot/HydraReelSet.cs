namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A set of reels played together.
	/// </summary>
	public class HydraReelSet
	{
		protected PhantomArrayList<HydraSlotReel> pListReels = new PhantomArrayList<HydraSlotReel>();
		protected bool bIsActive;
		protected bool bIsVisible;
		protected bool bDoBroadcastLineInfo;

		public HydraReelSet()
		{
		}

		public virtual HydraSlotReel GetReel(int iReelID)
		{
			return pListReels[iReelID];
		}

		public void SetIsActive(bool active)
		{
			bIsActive = active;
		}

		public void SetIsVisible(bool visible)
		{
			bIsVisible = visible;
		}

		/// <summary>
		/// Whether the set broadcasts the information of its winning lines.
		/// </summary>
		public void SetDoBroadcastLineInfo(bool broadcast)
		{
			bDoBroadcastLineInfo = broadcast;
		}
	}
}
