namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// Static helpers of the games.
	/// </summary>
	public static class HydraUtil
	{
		/// <summary>
		/// An amount of pennies as money ("$12.34", or "$12" without cents); or as credits ("1,234")
		/// when not as money. Abbreviated, amounts from a million up read "1.2M".
		/// </summary>
		public static string GetMoneyStringFromPennies(long iPennies, bool bAsMoney, bool bShowCents, bool bAbbreviated = false, int iDecimals = 0)
		{
			if (!bAsMoney) { return iPennies.ToString("N0", System.Globalization.CultureInfo.InvariantCulture); }
			decimal dollars = iPennies / 100m;
			if (bAbbreviated && dollars >= 1000000m)
			{
				return "$" + (dollars / 1000000m).ToString("F" + iDecimals, System.Globalization.CultureInfo.InvariantCulture) + "M";
			}
			return "$" + dollars.ToString(bShowCents ? "N2" : "N0", System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
