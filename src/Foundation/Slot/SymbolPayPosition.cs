namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A paying symbol: its place in the pay window (iWindow[iReel][iRow]).
	/// </summary>
	public class SymbolPayPosition
	{
		public int iReel;
		public int iRow;

		public SymbolPayPosition(int iReel, int iRow, int iSymbolID)
		{
			this.iReel     = iReel;
			this.iRow      = iRow;
		}
	}
}
