namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Where a symbol sits: its reel and its row in the reel's window (row 0 is the extra one above).
	/// </summary>
	public class SlotSymbolPosition
	{
		public int reel;
		public int row;

		public SlotSymbolPosition(int reelIn, int rowIn)
		{
			reel = reelIn;
			row  = rowIn;
		}
	}
}
