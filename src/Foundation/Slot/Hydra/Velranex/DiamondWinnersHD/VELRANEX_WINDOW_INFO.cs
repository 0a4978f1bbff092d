namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondWinnersHD
{
	/// <summary>
	/// The window's paylines: indices from this count on are not lines.
	/// </summary>
	public enum VELRANEX_WINDOW_INFO
	{
		NUM_PAYLINES = 24
	}
}
