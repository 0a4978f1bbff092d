namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MajesticStagHD
{
	/// <summary>
	/// The coordinates of the reels (the reel frames run in reverse, see MajesticStagHDSlotEnums).
	/// </summary>
	public enum SlotReelIndicators
	{
		REEL_1 = MajesticStagHDSlotEnums.COORDS_Coord_FRM_Reel1,
		REEL_2 = MajesticStagHDSlotEnums.COORDS_Coord_FRM_Reel2,
		REEL_3 = MajesticStagHDSlotEnums.COORDS_Coord_FRM_Reel3,
		REEL_4 = MajesticStagHDSlotEnums.COORDS_Coord_FRM_Reel4,
		REEL_5 = MajesticStagHDSlotEnums.COORDS_Coord_FRM_Reel5
	}
}
