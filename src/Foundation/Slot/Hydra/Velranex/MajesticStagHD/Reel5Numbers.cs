namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MajesticStagHD
{
	/// <summary>
	/// The index of reel 5.
	/// </summary>
	public enum Reel5Numbers
	{
		FIVE = 4
	}
}
