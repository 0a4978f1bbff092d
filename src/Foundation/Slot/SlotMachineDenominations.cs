/*
 * Denominations from 0 to 17 with MAX_ENUM (18) as the count; each value is an ordinal, not an
 * amount in cents, so NICKEL is 3.
 */
namespace RENNOTIA.Foundation.Slot
{
	public enum SlotMachineDenominations
	{
		PENNY = 0,
		TWO_CENTS = 1,
		THREE_CENTS = 2,
		NICKEL = 3,
		DIME = 4,
		TWENTY_CENTS = 5,
		QUARTER = 6,
		HALF_DOLLAR = 7,
		DOLLAR = 8,
		TWO_DOLLARS = 9,
		FIVE_DOLLARS = 10,
		TEN_DOLLARS = 11,
		TWENTY_DOLLARS = 12,
		TWENTY_FIVE_DOLLARS = 13,
		FIFTY_DOLLARS = 14,
		ONE_HUNDRED_DOLLARS = 15,
		TWO_HUNDRED_DOLLARS = 16,
		FIVE_HUNDRED_DOLLARS = 17,
		MAX_ENUM = 18
	}
}
