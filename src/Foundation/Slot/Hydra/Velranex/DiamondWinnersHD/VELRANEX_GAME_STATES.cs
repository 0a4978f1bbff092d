namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondWinnersHD
{
	/// <summary>
	/// The states of the math model; each plays its reel set of the same number.
	/// </summary>
	public enum VELRANEX_GAME_STATES
	{
		HYDRA_MG_REGULAR = 0,
		HYDRA_MG_FREE_SPIN = 1,
		HYDRA_MG_RESPIN_MAJOR = 2,
		HYDRA_MG_RESPIN_ROYAL = 3
	}
}
