namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HeavenlyRiches
{
	/// <summary>
	/// The game's symbols (the asset map's fourteen static symbol animations).
	/// </summary>
	public enum HR_Symbol_Index
	{
		Wild,
		A,
		B,
		C,
		D,
		E,
		F,
		G,
		ABC,
		DEF,
		GWild,
		Frame,
		Scatter,
		Bns
	}
}
