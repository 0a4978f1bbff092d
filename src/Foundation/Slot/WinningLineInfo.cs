namespace RENNOTIA.Foundation.Slot
{
	using System.Collections.Generic;

	/// <summary>
	/// One win of a spin: a payline (or the scatters, or the symbols of a bonus), its symbols, their
	/// count and the credits it pays.
	/// </summary>
	public class WinningLineInfo
	{
		public WinningLineTypes winningLineType = WinningLineTypes.NORMAL_PAYLINE;
		public int  paylineIndex = -1;
		public int  iReelSet;
		public int  winningSymbolCount;
		public long creditsWon;
		public int  multiplier = 1;
		public string text = "";
		public int  iPaylineMultiplier = 1;
		public PhantomColor payboxColor;
		/// <summary>
		/// The symbol indices the win is made of.
		/// </summary>
		public PhantomArrayList<int> winningSymbolTypes = new PhantomArrayList<int>();

		protected HydraSymbol pWinningSymbol;
		protected PhantomArrayList<HydraSymbol> pSymbolsInPayline = new PhantomArrayList<HydraSymbol>();
		public PhantomArrayList<SlotSymbolPosition> symbolsOfInterest = new PhantomArrayList<SlotSymbolPosition>();

		public void AddSymbolOfInterest(int reel, int row)
		{
			symbolsOfInterest.Add(new SlotSymbolPosition(reel, row));
		}

		public void ClearWinningSymbols()
		{
			winningSymbolTypes.Clear();
		}

		public void AddWinningSymbol(int iSymbolIndex)
		{
			winningSymbolTypes.Add(iSymbolIndex);
		}

		public void SetWinningHydraSymbol(HydraSymbol symbol)
		{
			pWinningSymbol = symbol;
		}

		public HydraSymbol GetWinningHydraSymbol()
		{
			return pWinningSymbol;
		}

		/// <summary>
		/// The index of the symbol that won (-1 if none is set).
		/// </summary>
		public int GetWinningSymbol()
		{
			if (pWinningSymbol != null) { return pWinningSymbol.GetIndex(); }
			return winningSymbolTypes.Size() > 0 ? winningSymbolTypes.At(0) : -1;
		}

		public void SetSymbolsInPayline(PhantomArrayList<HydraSymbol> symbols)
		{
			pSymbolsInPayline = symbols;
		}

		public PhantomArrayList<HydraSymbol> GetSymbolsInPayline()
		{
			return pSymbolsInPayline;
		}
	}
}
