namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MajesticStagHD
{
	/// <summary>
	/// The index of reel 1.
	/// </summary>
	public enum Reel1Numbers
	{
		ONE = 0
	}
}
