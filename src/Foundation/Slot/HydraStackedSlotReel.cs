namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A reel whose window rows are reels of their own (one visible row each, attached by row): they
	/// spin to their own stops, land one after the other from the reel's stop time, and the reel
	/// lands when the last of them has. A locked attached reel keeps its stop and does not spin.
	/// </summary>
	public class HydraStackedSlotReel : HydraSlotReel
	{
		protected HydraSlotReel[] pAttachedReels = new HydraSlotReel[0];
		protected float fDelayBetweenStackedReels;
		protected bool  bRaiseAttachedReelEvents = true;

		public HydraStackedSlotReel(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbsIn, int visibleRowCount, PhantomRect clipRectIn)
			: base(id, pListSymbolsIn, reelProbsIn, visibleRowCount, clipRectIn)
		{
		}

		public void SetNumberOfStackedReels(int iCount)
		{
			pAttachedReels = new HydraSlotReel[iCount];
		}

		public void AttachSlotReel(int iRow, HydraSlotReel reel)
		{
			pAttachedReels[iRow] = reel;
		}

		public HydraSlotReel GetSubReel(int iRow)
		{
			return pAttachedReels[iRow];
		}

		/// <summary>
		/// The reel's window shows the symbols of its attached reels, row by row.
		/// </summary>
		public void SetMappingForAttachedReels()
		{
			for (int row = 0; row < pAttachedReels.Length; row++)
			{
				slotSymbols[row + 1] = pAttachedReels[row].GetSymbol(1);
			}
		}

		/// <summary>
		/// The attached reels too are put at random stops, and the window shows them.
		/// </summary>
		public override void RandomizePosition()
		{
			base.RandomizePosition();
			foreach (HydraSlotReel reel in pAttachedReels)
			{
				reel.RandomizePosition();
			}
			SetMappingForAttachedReels();
		}

		/// <summary>
		/// Whether each attached reel tells its handler when it lands (with insta-spins only the reel
		/// as a whole does).
		/// </summary>
		public void SetRaiseAttachedReelEvents(bool bRaise)
		{
			bRaiseAttachedReelEvents = bRaise;
		}

		/// <summary>
		/// Spins each attached reel to its position (its strip entry in the visible row), the locked
		/// ones straight to it.
		/// </summary>
		public void SpinAttachedReels(int[] iPositions, float fDelay)
		{
			fDelayBetweenStackedReels = fDelay;
			for (int row = 0; row < pAttachedReels.Length; row++)
			{
				if (pAttachedReels[row].GetIsReelLocked())
				{
					pAttachedReels[row].SetReelPosition(iPositions[row]);
				}
				else
				{
					pAttachedReels[row].Spin(iPositions[row]);
				}
			}
			SetMappingForAttachedReels();
			bSpinning = true;
			fStopTime = -1f;
		}

		/// <summary>
		/// From the reel's stop time the attached reels land one after the other; true on the frame
		/// the last one lands.
		/// </summary>
		public override bool Update(float fNow)
		{
			if (!bSpinning) { return false; }
			for (int row = 0; row < pAttachedReels.Length; row++)
			{
				if (fStopTime >= 0f) { pAttachedReels[row].StopAt(fStopTime + row * fDelayBetweenStackedReels); }
				if (pAttachedReels[row].Update(fNow) && bRaiseAttachedReelEvents) { pAttachedReels[row].BroadcastReelLanded(); }
			}
			foreach (HydraSlotReel reel in pAttachedReels)
			{
				if (reel.IsSpinning()) { return false; }
			}
			bSpinning = false;
			fStopTime = -1f;
			return true;
		}
	}
}
