namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.WildLoungeHD
{
	/// <summary>
	/// Celebration levels of the game (the levels of its thresholds).
	/// </summary>
	public enum HDCelebrations
	{
		/// <summary>
		/// The top level (50 bets and more): the big-win graphic plays.
		/// </summary>
		BigAward = 3
	}
}
