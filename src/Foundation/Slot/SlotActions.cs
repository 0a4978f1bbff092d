/*
 * Numbers the slot player actions 0 to 16 with no gaps; NONE is 0, so an unset SlotActions field
 * or default(SlotActions) reads as NONE.
 */
namespace RENNOTIA.Foundation.Slot
{
	public enum SlotActions
	{
		NONE = 0,
		INSERT_MONEY = 1,
		MAX_BET = 2,
		PLAY_REPEAT_BET = 3,
		BET_ONE_PAYLINE = 4,
		BET_ONE_CREDIT = 5,
		BET_ONE_LESS_PAYLINE = 6,
		BET_ONE_LESS_CREDIT = 7,
		SHOW_PAYCHART = 8,
		CASH_OUT = 9,
		CHANGE_PAYBACK_ODDS = 10,
		CHANGE_DENOMINATION = 11,
		SHOW_PREVIOUS_PAYCHART = 12,
		SHOW_NEXT_PAYCHART = 13,
		SHOW_INSERT_MONEY = 14,
		CLOSE_PAYCHARTS = 15,
		FINISH_PAYOUTS = 16
	}
}
