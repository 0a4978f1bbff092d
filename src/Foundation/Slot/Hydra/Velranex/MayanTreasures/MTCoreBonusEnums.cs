/*
 * Defines two integer ranges: bonus states 0 to 4 and bonus IDs 92 to 99.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures
{
	public static class MTCoreBonusEnums
	{
		public const int BONUS_STATE_TRIGGERED		= 0;
		public const int BONUS_STATE_INIT			= 1;
		public const int BONUS_STATE_UPDATE			= 2;
		public const int BONUS_STATE_FINALIZE		= 3;
		public const int BONUS_STATE_SIMULATION		= 4;

		/// <summary>
		/// The bonus IDs are consecutive from 92 to 99, so none equals a state value from 0 to 4.
		/// </summary>
		public const int BONUS_FREE_SPINS		= 92;
		public const int BONUS_TRANS_IN			= 93;
		public const int BONUS_TRANS_OUT		= 94;
		public const int BONUS_RETRIGGER		= 95;
		public const int BONUS_TALLY			= 96;
		public const int BONUS_CLICK_TO_CONTINUE= 97;
		public const int BONUS_FIVE_OF_A_KIND	= 98;
		public const int BONUS_AFTER_TRANSITION	= 99;
	}
}
