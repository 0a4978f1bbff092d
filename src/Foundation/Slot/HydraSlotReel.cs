namespace RENNOTIA.Foundation.Slot
{
	using UnityEngine;

	/// <summary>
	/// One reel: its strip of symbol indices, its stop and the symbols in its window (the visible rows
	/// with one extra above and one below).
	/// </summary>
	public class HydraSlotReel
	{
		public int           iReelID;
		public HydraSymbol[] pListSymbols;
		public int           iVisibleRowCount;
		protected int[]       reelProbs;
		protected PhantomRect clipRect;
		protected HydraSymbol[] slotSymbols;
		protected int   iReelStop;
		protected bool  bAlwaysAdjustWhenStopping;
		protected float fStandardReelSpinSpeed;

		public HydraSlotReel(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbsIn, int visibleRowCount, PhantomRect clipRectIn)
		{
			Init(id, pListSymbolsIn, reelProbsIn, visibleRowCount, clipRectIn);
		}

		public virtual void Init(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbsIn, int visibleRowCount, PhantomRect clipRectIn)
		{
			iReelID          = id;
			pListSymbols     = pListSymbolsIn;
			reelProbs        = reelProbsIn;
			iVisibleRowCount = visibleRowCount;
			clipRect         = clipRectIn;
			slotSymbols      = new HydraSymbol[visibleRowCount + 2];
		}

		/// <summary>
		/// Puts the reel at a random stop and fills its window from the strip.
		/// </summary>
		public void RandomizePosition()
		{
			iReelStop = Random.Range(0, reelProbs.Length);
			for (int i = 0; i < slotSymbols.Length; i++)
			{
				slotSymbols[i] = pListSymbols[reelProbs[(iReelStop + i - 1 + reelProbs.Length) % reelProbs.Length]];
			}
		}
	}
}
