namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.RichesOfTheKings
{
	/// <summary>
	/// Indexes of the game's coordinate document that the asset map reads by name: the big-win
	/// count-up is drawn in the payline font's box, the tally message in the tally font's.
	/// </summary>
	public enum VelranexUNITYCoordIndex
	{
		BigWin_Boxes		= RichesOfTheKingsSlotEnums.COORDS_PaylineFontRect,
		Tally_Msg			= RichesOfTheKingsSlotEnums.COORDS_TallyFontRect
	}
}
