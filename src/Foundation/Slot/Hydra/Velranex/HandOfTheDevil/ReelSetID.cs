namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HandOfTheDevil
{
	/// <summary>
	/// The game's reel sets: the base game's and the free spins'.
	/// </summary>
	public enum ReelSetID
	{
		MAIN_REEL_SET = 0,
		FREE_SPIN_REEL_SET = 1,
		NUM_REEL_SETS = 2
	}
}
