namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Sent when one of the winning lines of a spin is shown.
	/// </summary>
	public class SlotEventShowWinningLine : SlotEvent
	{
		public PhantomArrayList<WinningLineInfo> winningLines;
		public int currentShowingIndex;

		public SlotEventShowWinningLine(PhantomArrayList<WinningLineInfo> lines, int index)
			: base(SlotEventTypes.SHOW_WINNING_LINE)
		{
			winningLines        = lines;
			currentShowingIndex = index;
		}
	}
}
