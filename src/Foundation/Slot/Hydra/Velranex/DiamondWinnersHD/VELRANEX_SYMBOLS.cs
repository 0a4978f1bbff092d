namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondWinnersHD
{
	/// <summary>
	/// The symbols the math model names: the blank (also the wild), the three major symbols, the first royal, and the bonus symbol that triggers the free spins.
	/// </summary>
	public enum VELRANEX_SYMBOLS
	{
		BLANK = 0,
		DW_QUEEN = 1,
		DW_KING = 2,
		DW_ACE = 3,
		WM_QUEEN = 4,
		SCATTER_JACKPOT = 9
	}
}
