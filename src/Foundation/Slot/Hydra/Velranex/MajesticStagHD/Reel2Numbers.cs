namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MajesticStagHD
{
	/// <summary>
	/// The index of reel 2.
	/// </summary>
	public enum Reel2Numbers
	{
		TWO = 1
	}
}
