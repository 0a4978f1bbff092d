namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondWinnersHD
{
	/// <summary>
	/// The physical reel whose weights the respin sets take from the respin tables.
	/// </summary>
	public enum VELRANEX_PROB_POS
	{
		HYDRA_MG_RESPIN = 4
	}
}
