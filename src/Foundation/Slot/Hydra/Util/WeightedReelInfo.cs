namespace RENNOTIA.Foundation.Slot.Hydra.Util
{
	/// <summary>
	/// The stops of a reel set's reels drawn by weight: one weight table per reel (stop index and
	/// weight); iOffset is added to each drawn stop.
	/// </summary>
	public class WeightedReelInfo
	{
		public int iOffset;
		public PhantomWeightTable[] pwtWeights;

		public WeightedReelInfo(int iOffset, PhantomWeightTable[] pwtWeights)
		{
			this.iOffset    = iOffset;
			this.pwtWeights = pwtWeights;
		}
	}
}
