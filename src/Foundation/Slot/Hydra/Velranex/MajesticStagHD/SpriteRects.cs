/*
 * Gives four of MajesticStagHDSlotEnums' constant coordinate values shorter names; each member's
 * number equals the constant it is set to.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MajesticStagHD
{
	/// <summary>
	/// The coordinates of the game's sprites.
	/// </summary>
	public enum SpriteRects
	{
		BONUS_REELS_IN_PLAY = MajesticStagHDSlotEnums.COORDS_Coord_Info_03,
		TALLY_MORE_FREE_NUM = MajesticStagHDSlotEnums.COORDS_Coord_TallyMoreFreeGames,
		TALLY_FREE_NUM = MajesticStagHDSlotEnums.COORDS_Coord_TallyFreeGames,
		TALLY_CREDITS_NUM = MajesticStagHDSlotEnums.COORDS_Coord_TallyCredit
	}
}
