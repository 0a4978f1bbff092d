namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondWinnersHD
{
	/// <summary>
	/// The reel sets of the base game and of the free spins; the respin sets follow them.
	/// </summary>
	public enum VELRANEX_REEL_SET_INFO
	{
		HYDRA_BG_FRAMES = 0,
		HYDRA_FS_FRAMES = 1
	}
}
