namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MajesticStagHD
{
	/// <summary>
	/// The index of reel 4.
	/// </summary>
	public enum Reel4Numbers
	{
		FOUR = 3
	}
}
