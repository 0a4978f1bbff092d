namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures
{
	/// <summary>
	/// The game's reel sets by id.
	/// </summary>
	public enum ReelSetTypes
	{
		REEL_SET_BASE = MTCoreEnums.REEL_SET_MAIN
	}
}
