namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The stops drawn for a reel set in a spin and the window of symbols they show.
	/// </summary>
	public class SpinResult : IResult
	{
		public int iReelSetId;
		public int[] iReelStops;
		public PayWindow pwPayWindow;

		public SpinResult(int iReelSetId, int[] iReelStops)
		{
			this.iReelSetId = iReelSetId;
			this.iReelStops = iReelStops;
		}

		public void SetupResult(Frame lPreviousResults)
		{
		}

		public void Cleanup()
		{
		}
	}
}
