/*
 * Integer constants for a five-reel, three-row slot game: symbol ids, reel-set indices, a chained
 * run of screen-layout indices, Devil's Deck prize and card indices, card-pick substates and bonus
 * ids. Most groups start at zero and build each value by adding one to the one before, so
 * inserting an entry moves every later index and the group's COUNT with it. The class holds no
 * state; other code reads these values as array indices and state codes.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HandOfTheDevil
{
    public class HandOfTheDevilSlotEnums
    {
        /// <summary>
        /// NUM_REELS times NUM_ROWS gives 15 visible positions on the grid.
        /// </summary>
        public const int NUM_REELS=5;
        public const int NUM_ROWS=3;
        public const int FS_TRIGGER_COUNT = 3;
        public const int REEL_SET_MAIN=0;
        public const int REEL_SET_FREE=1;
        /// <summary>
        /// REEL_SET_COUNT is one past the last reel-set index, so an array sized by it holds slots
        /// 0 and 1.
        /// </summary>
        public const int REEL_SET_COUNT=2;

        public const int SYMBOL_WILD=0;
        public const int SYMBOL_HEART=1;
        public const int SYMBOL_SPADE=2;
        public const int SYMBOL_DIAMOND=3;
        public const int SYMBOL_CLUB=4;
        public const int SYMBOL_ACE=5;
        public const int SYMBOL_KING=6;
        public const int SYMBOL_QUEEN=7;
        public const int SYMBOL_JACK=8;
        public const int SYMBOL_TEN=9;
        public const int SYMBOL_NINE=10;
        public const int SYMBOL_BONUS=11;
        /// <summary>
        /// The five wild variants take ids 12 to 16, after BONUS, rather than sitting next to
        /// SYMBOL_WILD at 0.
        /// </summary>
        public const int SYMBOL_WILD_1X=12;
        public const int SYMBOL_WILD_2X=13;
        public const int SYMBOL_WILD_3X=14;
        public const int SYMBOL_WILD_4X=15;
        public const int SYMBOL_WILD_5X=16;
        /// <summary>
        /// SYMBOL_COUNT is 17, one past SYMBOL_WILD_5X, so a check such as id &lt; SYMBOL_COUNT
        /// covers every symbol above.
        /// </summary>
        public const int SYMBOL_COUNT=17;
        
        /// <summary>
        /// The COORDS chain starts at 0, so COORDS_Reel_1 is 2 and COORDS_Reel_5 is 6, and reel n
        /// sits at COORDS_Reel_1 + n - 1.
        /// </summary>
        public const int COORDS_ReelPlate = 0;
        public const int COORDS_ReelFrame = COORDS_ReelPlate + 1;
        public const int COORDS_Reel_1 = COORDS_ReelFrame + 1;
        public const int COORDS_Reel_2 = COORDS_Reel_1 + 1;
        public const int COORDS_Reel_3 = COORDS_Reel_2 + 1;
        public const int COORDS_Reel_4 = COORDS_Reel_3 + 1;
        public const int COORDS_Reel_5 = COORDS_Reel_4 + 1;

        public const int COORDS_SymbolSize = COORDS_Reel_5 + 1;

        public const int COORDS_Logo = COORDS_SymbolSize + 1;
        public const int COORDS_BonusReelInPlay = COORDS_Logo + 1;

        public const int COORDS_TallyFont = COORDS_BonusReelInPlay + 1;
        public const int COORDS_FireLoop = COORDS_TallyFont + 1;
        public const int COORDS_DevilsDeck = COORDS_FireLoop + 1;

        public const int COORDS_TwoChanceToWin = COORDS_DevilsDeck + 1;

        /// <summary>
        /// The four card entries run from 14 to 17.
        /// </summary>
        public const int COORDS_Card_1 = COORDS_TwoChanceToWin + 1;
        public const int COORDS_Card_2 = COORDS_Card_1 + 1;
        public const int COORDS_Card_3 = COORDS_Card_2 + 1;
        public const int COORDS_Card_4 = COORDS_Card_3 + 1;

        public const int COORDS_MaxiWinner = COORDS_Card_4 + 1;
        public const int COORDS_MaxiInfoText = COORDS_MaxiWinner + 1;
        public const int COORDS_MaxiMeter = COORDS_MaxiInfoText + 1;

        public const int COORDS_Layer3 = COORDS_MaxiMeter + 1;

        public const int COORDS_PWildABounce = COORDS_Layer3 + 1;
        public const int COORDS_PWildBBounce = COORDS_PWildABounce + 1;
        public const int COORDS_PWildCBounce = COORDS_PWildBBounce + 1;
        public const int COORDS_PWildDBounce = COORDS_PWildCBounce + 1;
        public const int COORDS_PWildEBounce = COORDS_PWildDBounce + 1;

        public const int COORDS_FiveOfAKindOpen = COORDS_PWildEBounce + 1;
        public const int COORDS_FiveOfAKind = COORDS_FiveOfAKindOpen + 1;

        public const int COORDS_DevilsPick = COORDS_FiveOfAKind + 1;

        public const int COORDS_WildOutro = COORDS_DevilsPick + 1;

        public const int COORDS_PressSpin = COORDS_WildOutro + 1;

        public const int COORDS_BigWinOpen = COORDS_PressSpin + 1;
        public const int COORDS_BigWinMidPoint = COORDS_BigWinOpen + 1;
        public const int COORDS_BigWinEnd = COORDS_BigWinMidPoint + 1;
        /// <summary>
        /// JackPotFont_2 comes before JackPotFont_1 in the chain, so it gets 35 and _1 gets 36.
        /// </summary>
        public const int COORDS_JackPotFont_2 = COORDS_BigWinEnd + 1;
        public const int COORDS_JackPotFont_1 = COORDS_JackPotFont_2 + 1;

        public const int COORDS_LeftBackground = COORDS_JackPotFont_1 + 1;
        public const int COORDS_RightBackground = COORDS_LeftBackground + 1;
        public const int COORDS_BottomBackground = COORDS_RightBackground + 1;
        public const int COORDS_TopBackground = COORDS_BottomBackground + 1;

        public const int COORDS_HelpScreenEnd = COORDS_TopBackground + 1;
        public const int COORDS_HelpScreenOpen = COORDS_HelpScreenEnd + 1;

        /// <summary>
        /// Traced through the chain, COORDS_COUNT is 43, one past COORDS_HelpScreenOpen at 42.
        /// </summary>
        public const int COORDS_COUNT = COORDS_HelpScreenOpen + 1;

        /// <summary>
        /// Prize indices 0 to 3 fill exactly DEVILS_DECK_CARD_COUNT (4) slots.
        /// </summary>
        public const int DEVILS_DECK_PRIZE_HEARTS = 0;
        public const int DEVILS_DECK_PRIZE_SPADES = 1;
        public const int DEVILS_DECK_PRIZE_DIAMONDS = 2;
        public const int DEVILS_DECK_PRIZE_CLUBS = 3;
        public const int DEVILS_DECK_CARD_COUNT = 4;

        //increasing these value if we decide to include more card to the deck.
        public const int CARD_ACE_HEART = 11;
        /// <summary>
        /// The ace values 11, 24, 36 and 49 are not evenly spaced, since the gaps are 13, 12 and
        /// 13.
        /// </summary>
        public const int CARD_ACE_SPADE = 24;
        public const int CARD_ACE_DIAMOND = 36;
        public const int CARD_ACE_CLUB = 49;
        public const int CARD_COUNT = 50;//number of Card count, index of lastest + 1 = CARD_COUNT


        /// <summary>
        /// -1 lies below the 0 to 7 range of the ordered substates and stands for no valid
        /// substate.
        /// </summary>
        public const int CARDPICK_SUBSTATE_INVALID = -1;
        public const int CARDPICK_SUBSTATE_TRANS_IN = 0;
        public const int CARDPICK_SUBSTATE_CARDS_APPEAR = 1;
        /// <summary>
        /// 8000 lies far outside the 0 to 7 substate range, so it cannot collide with any ordered
        /// substate, even though it is declared between them.
        /// </summary>
        public const int CARDPICK_ENTER_CRAPPY_HACK_STATE_TO_TURN_ON_VISIBILITY_CHEAT = 8000;
        public const int CARDPICK_SUBSTATE_WAIT_FOR_PICK = 2;
        public const int CARDPICK_SUBSTATE_REVEAL_PICK = 3;
        public const int CARDPICK_SUBSTATE_EVALUATE_RESULTS = 4;
        public const int CARDPICK_SUBSTATE_REVEAL_ALL = 5;
        public const int CARDPICK_SUBSTATE_END_GAME = 6;
        public const int CARDPICK_SUBSTATE_TRANS_OUT = 7;

        /// <summary>
        /// The bonus ids chain from 0 up to BONUS_CardPick at 5, and no count constant follows
        /// them.
        /// </summary>
        public const int BONUS_FiveOfAKind = 0;
        public const int BONUS_FreeGames = BONUS_FiveOfAKind + 1;
        public const int BONUS_TransIn = BONUS_FreeGames + 1;
        public const int BONUS_TransOut = BONUS_TransIn + 1;
        public const int BONUS_DevilsPick = BONUS_TransOut + 1;
        public const int BONUS_CardPick = BONUS_DevilsPick + 1;
    }
}
