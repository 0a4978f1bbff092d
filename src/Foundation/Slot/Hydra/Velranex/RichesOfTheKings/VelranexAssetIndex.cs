namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.RichesOfTheKings
{
	/// <summary>
	/// The slots of the static symbol tile maps, base game (Main_) and free spins (Free_), each
	/// array indexed by symbol id; the blank slot is the wild's, which animates from its own
	/// composition.
	/// </summary>
	public enum VelranexAssetIndex
	{
		Main_Blank			= RichesOfTheKingsSlotEnums.SYMBOL_WILD,
		Main_SymA			= RichesOfTheKingsSlotEnums.SYMBOL_A,
		Main_SymB			= RichesOfTheKingsSlotEnums.SYMBOL_B,
		Main_SymC			= RichesOfTheKingsSlotEnums.SYMBOL_C,
		Main_SymD			= RichesOfTheKingsSlotEnums.SYMBOL_D,
		Main_SymE			= RichesOfTheKingsSlotEnums.SYMBOL_E,
		Main_SymF			= RichesOfTheKingsSlotEnums.SYMBOL_F,
		Main_SymG			= RichesOfTheKingsSlotEnums.SYMBOL_G,
		Main_SymH			= RichesOfTheKingsSlotEnums.SYMBOL_H,
		Main_SymI			= RichesOfTheKingsSlotEnums.SYMBOL_I,
		Main_SymScatter		= RichesOfTheKingsSlotEnums.SYMBOL_SCATTER,
		Main_SymBns			= RichesOfTheKingsSlotEnums.SYMBOL_BONUS,
		Free_Blank			= RichesOfTheKingsSlotEnums.SYMBOL_WILD,
		Free_SymA			= RichesOfTheKingsSlotEnums.SYMBOL_A,
		Free_SymB			= RichesOfTheKingsSlotEnums.SYMBOL_B,
		Free_SymC			= RichesOfTheKingsSlotEnums.SYMBOL_C,
		Free_SymD			= RichesOfTheKingsSlotEnums.SYMBOL_D,
		Free_SymE			= RichesOfTheKingsSlotEnums.SYMBOL_E,
		Free_SymF			= RichesOfTheKingsSlotEnums.SYMBOL_F,
		Free_SymG			= RichesOfTheKingsSlotEnums.SYMBOL_G,
		Free_SymH			= RichesOfTheKingsSlotEnums.SYMBOL_H,
		Free_SymI			= RichesOfTheKingsSlotEnums.SYMBOL_I,
		Free_SymScatter		= RichesOfTheKingsSlotEnums.SYMBOL_SCATTER,
		Free_SymBns			= RichesOfTheKingsSlotEnums.SYMBOL_BONUS
	}
}
