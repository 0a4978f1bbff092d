/*
 * Packs the dashboard state into one DASH_INFO event, copying constructor arguments into public
 * fields that listeners read directly.
 */
namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The dashboard values of the game, sent every frame.
	/// </summary>
	public class SlotEventDashInfo : SlotEvent
	{
		public int    paylinesBet;
		public long   totalBet;
		public long   credits;
		public long   winAmount;
		public int    freeSpins;
		public bool   dashboardEnabled;
		public bool   useBonusDashboard;
		public string message;
		public bool   notDoingSkillStop;
		public bool   cashOutEnabled;
		public bool   spinningReels;
		public int    numberOfPaylines;

		public SlotEventDashInfo(long linesBet, long lineBet, long bet, long playerCredits, long win, int freeSpinsLeft,
			bool enabled, bool reelsShown, bool bonusDashboard, string text, bool skillStopOff, bool canCashOut, bool spinning, int paylines)
			: base(SlotEventTypes.DASH_INFO)
		{
			// linesBet arrives as a long but is stored as an int, so it must fit the int range.
			// For example, 25 is stored as 25, but a value above 2147483647 would not survive the
			// cast intact.
			paylinesBet       = (int)linesBet;
			totalBet          = bet;
			credits           = playerCredits;
			winAmount         = win;
			freeSpins         = freeSpinsLeft;
			dashboardEnabled  = enabled;
			useBonusDashboard = bonusDashboard;
			message           = text;
			notDoingSkillStop       = skillStopOff;
			cashOutEnabled    = canCashOut;
			spinningReels     = spinning;
			numberOfPaylines  = paylines;
		}
	}
}
