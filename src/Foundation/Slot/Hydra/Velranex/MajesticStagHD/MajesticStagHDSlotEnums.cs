/*
 * Holds the shared integer ids for the MajesticStagHD game. These cover reel sets, grid size,
 * symbols, bonus states and substates, and the positions of compositions, sounds, particles and
 * coordinates. The AE_* and SND_* values equal the positions of the matching names in the asset
 * map's filename arrays, so reordering either side breaks lookups made by index.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MajesticStagHD
{
    public class MajesticStagHDSlotEnums
    {
        /// <summary>
        /// Main and free reel sets follow the "Main" and "Free" order in which the math model
        /// registers its reel probability keys.
        /// </summary>
        public const int REEL_SET_MAIN = 0;

        public const int REEL_SET_FREE = 1;

        public const int REEL_SET_COUNT = 2;

        /// <summary>
        /// The grid is 5 reels by 3 rows, which fits the five-entry payline shapes with row values
        /// up to 3.
        /// </summary>
        public const int NUM_REELS = 5;

        public const int NUM_ROWS = 3;

        /// <summary>
        /// Symbol ids 0 to 14 index the 15-entry symbol animation arrays in the asset map.
        /// </summary>
        public const int SYMBOL_WILD = 0;

        public const int SYMBOL_A = 1;

        public const int SYMBOL_B = 2;

        public const int SYMBOL_C = 3;

        public const int SYMBOL_D = 4;

        public const int SYMBOL_E = 5;

        public const int SYMBOL_F = 6;

        public const int SYMBOL_G = 7;

        public const int SYMBOL_H = 8;

        public const int SYMBOL_I = 9;

        public const int SYMBOL_J = 10;

        public const int SYMBOL_K = 11;

        /// <summary>
        /// GetBonusScatterPay reads its pay from symbol id 12.
        /// </summary>
        public const int SYMBOL_BONUS = 12;

        /// <summary>
        /// Ids 13 and 14 follow the bonus symbol and have no tile map in the asset map.
        /// </summary>
        public const int SYMBOL_REEL2_WILD = 13;

        public const int SYMBOL_REEL4_WILD = 14;

        /// <summary>
        /// Equals the number of ids above and the length of the symbol animation arrays.
        /// </summary>
        public const int SYMBOL_COUNT = 15;

        /// <summary>
        /// These ids cover the bonus sequence, from the five-of-a-kind overlay through the
        /// free-spin transitions and retriggers.
        /// </summary>
        public const int BONUS_FIVE_OF_A_KIND = 0;

        public const int BONUS_TRANS_IN = 1;

        public const int BONUS_FREESPINS = 2;

        public const int BONUS_TRANS_OUT = 3;

        public const int BONUS_FREESPINS_RETRIGGER = 4;

        /// <summary>
        /// Substates step from showing free games, through touch-to-start, to the credit count-up
        /// and its exit.
        /// </summary>
        public const int SUBSTATE_BELL_PLAY = 0;

        public const int SUBSTATE_SHOW_FREEGAMES = 1;

        public const int SUBSTATE_TOUCH_TO_START = 2;

        public const int SUBSTATE_TOUCH_TO_START_EXIT = 3;

        public const int SUBSTATE_CREDITS_COUNTUP = 4;

        public const int SUBSTATE_CREDITS_COUNTUP_DONE = 5;

        public const int SUBSTATE_CREDITS_COUNTUP_EXIT = 6;

        /// <summary>
        /// Each AE_* value is the index of the matching name in sAECompFilenames; for example, 18
        /// is "Sym_Wild_AECompData".
        /// </summary>
        public const int AE_BG_BKG = 0;

        public const int AE_BG_SYM_SCATTER_ANTICIPATION = 1;

        public const int AE_BG_SYM_SCATTER_HIT = 2;

        public const int AE_BKG = 3;

        public const int AE_FG_BKG = 4;

        public const int AE_FG_SYM_BONUS_1X = 5;

        public const int AE_FG_SYM_BONUS_2X = 6;

        public const int AE_FG_SYM_BONUS_5X = 7;

        public const int AE_FG_SYM_SCATTER_ANTICIPATION = 8;

        public const int AE_FG_SYM_SCATTER_HIT = 9;

        /// <summary>
        /// Help screens 01 to 05 take indices 10 to 14, the same indices SetupAEComps loads into
        /// ae_HelpScreens.
        /// </summary>
        public const int AE_HELP_01 = 10;

        public const int AE_HELP_02 = 11;

        public const int AE_HELP_03 = 12;

        public const int AE_HELP_04 = 13;

        public const int AE_HELP_05 = 14;

        public const int AE_HELP_BKG = 15;

        public const int AE_OVERLAY_5OFAKIND = 16;

        public const int AE_OVERLAY_PRESSTOSPIN = 17;

        public const int AE_SYM_WILD = 18;

        public const int AE_TALLY_CREDITS = 19;

        public const int AE_TALLY_FREEGAMES = 20;

        public const int AE_TALLY_MOREFREEGAMES = 21;

        /// <summary>
        /// Each SND_* value is the index of the matching name in sSampleFilenames; the Rack ids 7
        /// to 15 feed pSamples_Bangup.
        /// </summary>
        public const int SND_MS_BG_Ant_1_01 = 0;

        public const int SND_MS_CreditRackStop_Key_of_D_01 = 1;

        public const int SND_MS_FG_Credit_Sync_01 = 2;

        public const int SND_MS_FG_Intro_Transition_02 = 3;

        public const int SND_MS_FG_Loop_01 = 4;

        public const int SND_MS_FG_ORB_Whoosh_01 = 5;

        public const int SND_MS_FG_Outro_Transition_01 = 6;

        public const int SND_Rack_1 = 7;

        public const int SND_Rack_2 = 8;

        public const int SND_Rack_3 = 9;

        public const int SND_Rack_4 = 10;

        public const int SND_Rack_5 = 11;

        public const int SND_Rack_6 = 12;

        public const int SND_Rack_7 = 13;

        public const int SND_Rack_8 = 14;

        public const int SND_Rack_9 = 15;

        public const int SND_ST_BG_ReelStop1_4 = 16;

        public const int SND_ST_BG_ReelStop5 = 17;

        public const int SND_WoHo = 18;

        public const int SND_MS_GameIntro = 19;

        /// <summary>
        /// Index of the only particle file.
        /// </summary>
        public const int PARTICLE_TRANSITION = 0;

        /// <summary>
        /// Coordinate ids list the reel frame first and then reels 5 down to 1, so reel n sits at
        /// id 6 minus n.
        /// </summary>
        public const int COORDS_Coord_FRM_ReelFrame = 0;

        public const int COORDS_Coord_FRM_Reel5 = 1;

        public const int COORDS_Coord_FRM_Reel4 = 2;

        public const int COORDS_Coord_FRM_Reel3 = 3;

        public const int COORDS_Coord_FRM_Reel2 = 4;

        public const int COORDS_Coord_FRM_Reel1 = 5;

        /// <summary>
        /// The symbol coordinates follow the reels at ids 6 to 10.
        /// </summary>
        public const int COORDS_Coord_SYM1 = 6;

        public const int COORDS_Coord_SYM2 = 7;

        public const int COORDS_Coord_SYM3 = 8;

        public const int COORDS_Coord_SYM4 = 9;

        public const int COORDS_Coord_SYM5 = 10;

        public const int COORDS_Coord_CEL_5OfAKind = 11;

        public const int COORDS_Coord_CEL_PressSpinToStart = 12;

        public const int COORDS_Coord_Info_03 = 13;

        public const int COORDS_Coord_Info_02 = 14;

        public const int COORDS_Coord_Info_01 = 15;

        public const int COORDS_Coord_TallyMoreFreeGames = 16;

        public const int COORDS_Coord_TallyFreeGames = 17;

        public const int COORDS_Coord_TallyCredit = 18;

        /// <summary>
        /// Equals the 19 coordinate ids above, 0 to 18.
        /// </summary>
        public const int COORDS_COUNT = 19;
    }
}
