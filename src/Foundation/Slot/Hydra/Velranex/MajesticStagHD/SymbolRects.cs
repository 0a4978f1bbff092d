namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MajesticStagHD
{
	/// <summary>
	/// The coordinates giving the symbols' size.
	/// </summary>
	public enum SymbolRects
	{
		SYMBOL_DIMENS = MajesticStagHDSlotEnums.COORDS_Coord_SYM1
	}
}
