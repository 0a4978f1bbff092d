/*
 * Integer constants shared by the game: counts, reel-set and symbol indices, pick prize type
 * codes, coordinate-table indices, bonus ids and animation layer indices. Groups that end in a
 * COUNT constant use it as one past the last index, so it can size arrays indexed by that group.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.RichesOfTheKings
{
	public class RichesOfTheKingsSlotEnums
	{
		//Counts
		public const int NUM_REELS							= 5;
		public const int NUM_ROWS							= 4;
		public const int NUM_VISIBLE_ROWS					= 3;
		public const int NUM_LINES							= 50;
		/// <summary>
		/// Reel sets 0 to 2; REEL_SET_COUNT is 3.
		/// </summary>
		public const int REEL_SET_MAIN						= 0;
		public const int REEL_SET_FREE_A_WILD				= 1;
		public const int REEL_SET_FREE_B_WILD				= 2;
		public const int REEL_SET_COUNT						= 3;
		/// <summary>
		/// Symbols 0 to 11; SYMBOL_COUNT is 12.
		/// </summary>
		public const int SYMBOL_WILD						= 0;
		public const int SYMBOL_A							= 1;
		public const int SYMBOL_B							= 2;
		public const int SYMBOL_C							= 3;
		public const int SYMBOL_D							= 4;
		public const int SYMBOL_E							= 5;
		public const int SYMBOL_F							= 6;
		public const int SYMBOL_G							= 7;
		public const int SYMBOL_H							= 8;
		public const int SYMBOL_I							= 9;
		public const int SYMBOL_SCATTER						= 10;
		public const int SYMBOL_BONUS						= 11;
		public const int SYMBOL_COUNT						= 12;
		
		/// <summary>
		/// These codes are matched by the pick controller's switches. Codes 2 and 3 put it in
		/// scatter mode; codes 0 and 1 show value text.
		/// </summary>
		public const int PICKEM_PRIZE_TYPE_CREDITS							= 0;
		public const int PICKEM_PRIZE_TYPE_AWARD_ALL_CREDITS				= 1;
		public const int PICKEM_PRIZE_TYPE_FS_WITH_SYM_A_WILD				= 2;
		public const int PICKEM_PRIZE_TYPE_FS_WITH_SYM_B_WILD				= 3;
		public const int PICKEM_PRIZE_TYPE_COUNT							= 4;
		
		/// <summary>
		/// Indices into the game's coordinate loader. The pick controller reads
		/// COORDS_PaylineFontRect for its text width limit.
		/// </summary>
		public const int COORDS_CenterCoord									= 0;
		public const int COORDS_Reel1										= 1;
		public const int COORDS_Reel2										= 2;
		public const int COORDS_Reel3										= 3;
		public const int COORDS_Reel4										= 4;
		public const int COORDS_Reel5										= 5;
		public const int COORDS_SampleSymSize								= 6;
		public const int COORDS_SymWildClipRect								= 7;
		public const int COORDS_PickClickRect1								= 8;
		public const int COORDS_PickClickRect2								= 9;
		public const int COORDS_PickClickRect3								= 10;
		public const int COORDS_PickClickRect4								= 11;
		public const int COORDS_PickClickRect5								= 12;
		public const int COORDS_PickClickRect6								= 13;
		public const int COORDS_PickClickRect7								= 14;
		public const int COORDS_PickClickRect8								= 15;
		public const int COORDS_PickClickRect9								= 16;
		public const int COORDS_PaylineFontRect								= 17;
		public const int COORDS_TallyFontRect								= 18;
		public const int COORDS_COUNT										= 19;
		
		/// <summary>
		/// Bonus ids 0 to 8, with no count constant.
		/// </summary>
		public const int BONUS_ID_DELAY_BONUS								= 0;
		public const int BONUS_ID_FREESPINS_A_WILD							= 1;
		public const int BONUS_ID_FREESPINS_B_WILD							= 2;
		public const int BONUS_ID_BONUS_SYMBOL_PICKEM						= 3;
		public const int BONUS_ID_SCATTER_BONUS								= 4;
		public const int BONUS_ID_SCATTER_RETRIGGER							= 5;
		public const int BONUS_ID_TRANSIN_A									= 6;
		public const int BONUS_ID_TRANSIN_B									= 7;
		public const int BONUS_ID_TRANSOUT_A								= 8;
		
		//	Prop Layers
		public const int LAYERS_Pick_ScatterPicked_Attach_SymWildOption		= 1;
		public const int LAYERS_Pick_ScatterPicked_Attach_PickScatterEFX	= 2;
		
		public const int LAYERS_Pick_PickEmLoop_Attach_BnsTxt_ScatterTxt	= 1;
		
		public const int LAYERS_Pick_BonusPicked_Attach_SymBnsOption		= 0;
		public const int LAYERS_Pick_BonusPicked_Attach_BonusPickEFX		= 2;
		
		public const int LAYERS_BigWinIntro_ParticleEFX1					= 0;
		public const int LAYERS_BigWinIntro_ParticleEFX2					= 1;
		public const int LAYERS_BigWinIntro_ParticleEFX3					= 2;
		public const int LAYERS_BigWinIntro_ParticleEFX4					= 3;
		public const int LAYERS_BigWinIntro_ParticleEFX5					= 4;
		public const int LAYERS_BigWinIntro_ParticleBigWinEFX				= 7;
		
		public const int LAYERS_BigWin_BigWinLoop_Attach_BigWinLoopEFX		= 2;
	}
}
