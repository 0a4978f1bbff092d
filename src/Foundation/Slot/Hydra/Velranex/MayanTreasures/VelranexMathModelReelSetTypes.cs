namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures
{
	/// <summary>
	/// The reel sets of the math model, in the order of its strips; NUM_REEL_SETS counts them.
	/// </summary>
	public enum VelranexMathModelReelSetTypes
	{
		REEL_SET_BASE,
		REEL_SET_FREE_SPINS,
		NUM_REEL_SETS
	}
}
