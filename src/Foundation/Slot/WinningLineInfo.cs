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

		protected HydraSymbol pWinningSymbol;
		protected PhantomArrayList<HydraSymbol> pSymbolsInPayline = new PhantomArrayList<HydraSymbol>();
		protected List<SlotSymbolPosition> pSymbolsOfInterest = new List<SlotSymbolPosition>();

		public void AddSymbolOfInterest(int reel, int row)
		{
			pSymbolsOfInterest.Add(new SlotSymbolPosition(reel, row));
		}

		public List<SlotSymbolPosition> GetSymbolsOfInterest()
		{
			return pSymbolsOfInterest;
		}

		public void SetWinningHydraSymbol(HydraSymbol symbol)
		{
			pWinningSymbol = symbol;
		}

		public HydraSymbol GetWinningHydraSymbol()
		{
			return pWinningSymbol;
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
