namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MajesticStagHD
{
	/// <summary>
	/// The symbols the game handles apart (see the SYMBOL_ constants of MajesticStagHDSlotEnums).
	/// </summary>
	public enum SymbolIds
	{
		WILD = MajesticStagHDSlotEnums.SYMBOL_WILD,
		SCATTER = MajesticStagHDSlotEnums.SYMBOL_BONUS,
		TWO_X_WILD = MajesticStagHDSlotEnums.SYMBOL_REEL2_WILD,
		FIVE_X_WILD = MajesticStagHDSlotEnums.SYMBOL_REEL4_WILD
	}
}
