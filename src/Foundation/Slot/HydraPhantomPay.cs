namespace RENNOTIA.Foundation.Slot
{
	using System.Collections.Generic;

	/// <summary>
	/// One pay of a spin evaluated in the math model: its amount in bets per line, the paying
	/// symbols, its multiplier and its payline (-1 for a scatter pay).
	/// </summary>
	public class HydraPhantomPay
	{
		public long pay;
		public List<SymbolPayPosition> lsppPayPositions = new List<SymbolPayPosition>();
		public int  multiplier = 1;
		public int  payline = -1;
	}
}
