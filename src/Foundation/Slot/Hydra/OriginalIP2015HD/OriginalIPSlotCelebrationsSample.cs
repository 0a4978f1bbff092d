namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD
{
	/// <summary>
	/// The sounds of one celebration level: the bang-up samples (one is picked for each win) and,
	/// for a counter loop, the stingers that end it.
	/// </summary>
	public class OriginalIPSlotCelebrationsSample
	{
		protected PhantomSample[] pSamples_Loops;
		protected PhantomSample[] pSamples_Stingers;
		protected bool bIsCounterLoop;

		public OriginalIPSlotCelebrationsSample(PhantomSample[] loops) : this(loops, new PhantomSample[0], false)
		{
		}

		public OriginalIPSlotCelebrationsSample(PhantomSample[] loops, PhantomSample[] stingers, bool bCounterLoop)
		{
			pSamples_Loops    = loops ?? new PhantomSample[0];
			pSamples_Stingers = stingers ?? new PhantomSample[0];
			bIsCounterLoop    = bCounterLoop;
		}

		/// <summary>
		/// Whether the sample loops while the win counts up and a stinger ends it.
		/// </summary>
		public bool IsCounterLoop()
		{
			return bIsCounterLoop;
		}

		/// <summary>
		/// One of the bang-up samples, at random; null when there is none.
		/// </summary>
		public PhantomSample GetSample()
		{
			return pSamples_Loops.Length > 0 ? pSamples_Loops[UnityEngine.Random.Range(0, pSamples_Loops.Length)] : null;
		}

		/// <summary>
		/// The stinger that ends the counter loop; null when there is none.
		/// </summary>
		public PhantomSample GetStinger()
		{
			return pSamples_Stingers.Length > 0 ? pSamples_Stingers[0] : null;
		}
	}
}
