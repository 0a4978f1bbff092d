namespace RENNOTIA.Foundation.Slot
{
	using UnityEngine;

	/// <summary>
	/// One reel: its strip of symbol indices, its stop and the symbols in its window (the visible rows
	/// with one extra above and one below). A spin puts the reel at its new stop at once; the reel
	/// then spins until the time it is told to stop, and lands there.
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
		protected bool  bBounceEnabled;
		protected bool  bUseDirectSymbolSizeOption;
		protected PhantomSample pSample_ReelStop;
		protected bool  bSpinning;
		protected float fStopTime = -1f;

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

		public void SetBounceEnabled(bool enabled)
		{
			bBounceEnabled = enabled;
		}

		public void SetReelStopSound(PhantomSample sample)
		{
			pSample_ReelStop = sample;
		}

		public void SetUseDirectSymbolSizeOption(bool direct)
		{
			bUseDirectSymbolSizeOption = direct;
		}

		/// <summary>
		/// Takes a new strip (the clump symbols of a spin), keeping the stop.
		/// </summary>
		public void SetReelProbs(int[] reelProbsIn)
		{
			reelProbs = reelProbsIn;
		}

		public int GetReelStop()
		{
			return iReelStop;
		}

		public int GetStripLength()
		{
			return reelProbs.Length;
		}

		/// <summary>
		/// Puts the reel at the stop and fills its window from the strip.
		/// </summary>
		public void SetReelPosition(int stop)
		{
			iReelStop = (stop % reelProbs.Length + reelProbs.Length) % reelProbs.Length;
			for (int i = 0; i < slotSymbols.Length; i++)
			{
				slotSymbols[i] = pListSymbols[reelProbs[(iReelStop + i - 1 + reelProbs.Length) % reelProbs.Length]];
			}
		}

		public int GetNumberOfVisibleRows()
		{
			return iVisibleRowCount;
		}

		/// <summary>
		/// The symbol in the window's row (0 is the extra one above the visible rows).
		/// </summary>
		public HydraSymbol GetSymbol(int row)
		{
			return slotSymbols[row];
		}

		public void SetSymbolType(int row, int symbolIndex)
		{
			slotSymbols[row] = pListSymbols[symbolIndex];
		}

		public void Spin(int stop)
		{
			SetReelPosition(stop);
			bSpinning = true;
			fStopTime = -1f;
		}

		/// <summary>
		/// The reel lands at the given time (ms of PhantomUtil.PhantomGetTimeMS).
		/// </summary>
		public void StopAt(float fTime)
		{
			if (bSpinning) { fStopTime = fTime; }
		}

		public bool IsSpinning()
		{
			return bSpinning;
		}

		/// <summary>
		/// Lands the reel when its stop time has come; true on the frame it lands.
		/// </summary>
		public bool Update(float fNow)
		{
			if (!bSpinning || fStopTime < 0f || fNow < fStopTime) { return false; }
			bSpinning = false;
			fStopTime = -1f;
			if (pSample_ReelStop != null) { pSample_ReelStop.Play(); }
			return true;
		}
	}
}
