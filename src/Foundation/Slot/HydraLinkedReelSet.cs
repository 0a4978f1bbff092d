namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A reel set whose reels move as one: a spin starts them all toward their stops and leaves the
	/// landing to the game, and stopping any reel lands them all together.
	/// </summary>
	public class HydraLinkedReelSet : HydraReelSet
	{
		public override void SpinAllReels(float firstReelSpinDuration, PhantomMathModel mathModel)
		{
			SpinReels(mathModel);
		}

		public override void StopReel(int iReel, float fDelay)
		{
			for (int i = 0; i < pListReels.Size(); i++)
			{
				base.StopReel(i, fDelay);
			}
		}
	}
}
