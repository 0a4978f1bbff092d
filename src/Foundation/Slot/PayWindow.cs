namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The symbols a reel set shows after a spin, as the pays read them: iWindow[reel][row].
	/// </summary>
	public class PayWindow
	{
		public int   iReelSetId;
		public int[][] iWindow;

		/// <summary>
		/// iSize: the number of rows of each reel.
		/// </summary>
		public PayWindow(int[] iSize, int iReelSetId)
		{
			this.iReelSetId = iReelSetId;
			iWindow = new int[iSize.Length][];
			for (int i = 0; i < iSize.Length; i++)
			{
				iWindow[i] = new int[iSize[i]];
			}
		}
	}
}
