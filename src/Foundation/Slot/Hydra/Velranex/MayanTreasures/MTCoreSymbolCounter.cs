/*
 * Counts bonus symbols as reels land during a spin and records each symbol with its reel and row.
 * HandleEvent_ReelLanded first scans the landed reel through UpdateInfo. DispatchBonusLandedEvent
 * then fires the landed callback if that reel added any symbols, and forwards the landing to an
 * attached anticipator that can read the counts back. ResetInfo clears the records and asks the
 * anticipator to stop. The bonus test and the landed callback are swappable delegates with
 * defaults.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures
{
	public class MTCoreSymbolCounter
	{
		/// <summary>
		/// When false, a reel contributes at most its first bonus symbol.
		/// </summary>
		private bool multipleBonusSymbolsPerReel;
	
		private int maxBonusSymbol;
		
		private HydraSymbol[] currentBonusSymbols;
		private SlotSymbolPosition[] currentBonusSymbolLocations;
		
		private int bonusSymbolCount;
		/// <summary>
		/// Bonus count as of the previous dispatch; a difference means the current reel added
		/// symbols.
		/// </summary>
		private int previousSymbolCount;
		private int reelsWithBonusSymbolsCount;
		
		SymbolLandedDelegate bonusSymbolLandedFunction = delegate (HydraSymbol symbol, int iReelID) {};
		public delegate void SymbolLandedDelegate(HydraSymbol symbol, int iReelID);
		
		public delegate bool IsBonusSymbolDelegate(HydraSymbol symbol);
		IsBonusSymbolDelegate isBonusSymbolFunction = delegate (HydraSymbol symbol) {return symbol.IsBonusSymbol();};
		
		private MTCoreAnticipator anticipator;
		
		public MTCoreSymbolCounter (int maximumBonusSymbols, bool hasMultipleBonusSymbolPerReel)
		{
			SetMaxBonusSymbolCount(maximumBonusSymbols);
			multipleBonusSymbolsPerReel = hasMultipleBonusSymbolPerReel;
			
			bonusSymbolCount = 0;
			previousSymbolCount = 0;
			reelsWithBonusSymbolsCount = 0;
		}
		
		public void SetAllowMultipleSymbolsPerReel (bool allow)
		{
			multipleBonusSymbolsPerReel = allow;
		}
		
		public void SetBonusSymbolLandedFunction (SymbolLandedDelegate targetFunction)
		{
			bonusSymbolLandedFunction = targetFunction;
		}
		
		public void ClearBonusSymbolLandedFunction ()
		{
			bonusSymbolLandedFunction = delegate (HydraSymbol symbol, int iReelID) {};
		}

		public void SetIsBonusSymbolFunction (IsBonusSymbolDelegate targetFunction)
		{
			isBonusSymbolFunction = targetFunction;
		}

		public void DefaultIsBonusSymbolFunction ()
		{
			isBonusSymbolFunction = delegate (HydraSymbol symbol) {return symbol.IsBonusSymbol();};
		}

		public void AttachAnticipator (MTCoreAnticipator theAnticipator)
		{
			anticipator = theAnticipator;
		}
		
		public void ClearAnticipator (MTCoreAnticipator theAnticipator)
		{
			anticipator = null;
		}

		/// <summary>
		/// Reallocates both arrays empty, while bonusSymbolCount and the other counts keep their
		/// values.
		/// </summary>
		public void SetMaxBonusSymbolCount(int maximumBonusSymbols)
		{
			maxBonusSymbol = maximumBonusSymbols;
			currentBonusSymbols = new HydraSymbol[maximumBonusSymbols];
			currentBonusSymbolLocations = new SlotSymbolPosition[maximumBonusSymbols];
		}

		public bool GetAllowMultipleSymbolsPerReel ()
		{
			return multipleBonusSymbolsPerReel;
		}

		public int GetMaxBonusSymbolCount()
		{
			return maxBonusSymbol;
		}

		public int GetBonusSymbolCount()
		{
			return bonusSymbolCount;
		}
		
		public int GetReelsWithBonusCount ()
		{
			return reelsWithBonusSymbolsCount;
		}
		
		public HydraSymbol[] GetBonusHydraSymbols ()
		{
			return currentBonusSymbols;
		}
		
		public SlotSymbolPosition[] GetBonusHydraSymbolPositions ()
		{
			return currentBonusSymbolLocations;
		}
		
		public HydraSymbol GetBonusHydraSymbolAt (int index)
		{
			return currentBonusSymbols[index];
		}
		
		public SlotSymbolPosition GetBonusHydraSymbolPositionAt (int index)
		{
			return currentBonusSymbolLocations[index];
		}
		
		public virtual void ResetInfo()
		{
			// Nulls only the filled entries while counting down to zero, so the arrays are reused
			// without reallocating.
			while (bonusSymbolCount > 0)
			{
				bonusSymbolCount--;
				currentBonusSymbols[bonusSymbolCount] = null;
				currentBonusSymbolLocations[bonusSymbolCount] = null;
			}
			
			previousSymbolCount = 0;
			reelsWithBonusSymbolsCount = 0;
			
			if (anticipator != null)
				anticipator.RequestStop();
		}
		
		public void HandleEvent_ReelLanded (HydraReelSet pSet, int iReelID)
		{
			UpdateInfo(pSet, iReelID);
			DispatchBonusLandedEvent(pSet, iReelID);
		}

		protected virtual void UpdateInfo(HydraReelSet pSet, int iReelID)
		{
			HydraSlotReel pReel = pSet.GetReel(iReelID);
			int i;
			// Rows 0 and Length-1 are skipped and only the inner rows are tested; with 5 slot
			// symbols, rows 1 to 3 are checked.
			for (i = 1; i < pReel.slotSymbols.Length - 1; i++)
				if (isBonusSymbolFunction(pReel.slotSymbols[i]) ){
					AddBonusSymbol(pReel.slotSymbols[i], iReelID, i);
					if (!multipleBonusSymbolsPerReel)
						break;
				}
			
		}

		/// <summary>
		/// There is no bound check: the arrays, sized by maxBonusSymbol, must hold every bonus
		/// symbol that can land in one spin.
		/// </summary>
		protected virtual void AddBonusSymbol (HydraSymbol symbol, int iReelID, int iRowID)
		{
			currentBonusSymbols[bonusSymbolCount] = symbol;
			currentBonusSymbolLocations[bonusSymbolCount] = new SlotSymbolPosition(iReelID, iRowID);
			bonusSymbolCount++;
		}

		/// <summary>
		/// Fires once per reel that added bonus symbols, handing over the first new one; a reel
		/// with several still counts once. The anticipator hears every landing.
		/// </summary>
		protected virtual void DispatchBonusLandedEvent (HydraReelSet pSet, int iReelID)
		{
			if (previousSymbolCount != bonusSymbolCount)
			{
				reelsWithBonusSymbolsCount++;
				// Example: a count of 2 before this reel and 4 after gives the symbol at index 2,
				// the first one this reel added.
				bonusSymbolLandedFunction(currentBonusSymbols[previousSymbolCount], iReelID);
				
				previousSymbolCount = bonusSymbolCount;
			}
			
			// The anticipator hears the landing after the counts are updated, so its checks
			// include this reel.
			if (anticipator != null)
				anticipator.HandleEvent_ReelLanded(pSet, iReelID);
		}
	}
}
