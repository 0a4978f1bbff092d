namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HeavenlyRiches
{
	/// <summary>
	/// The rects of the game's coordinate document that the asset map places sprites in.
	/// </summary>
	public enum HR_Coords_Names
	{
		CalcArea,
		TallyBox,
		RedWinRed
	}
}
