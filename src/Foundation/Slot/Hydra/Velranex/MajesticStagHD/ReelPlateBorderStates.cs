namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MajesticStagHD
{
	/// <summary>
	/// The reel plate's border sprites (the game names none of them).
	/// </summary>
	public enum ReelPlateBorderStates
	{
		TOTAL_COUNT
	}
}
