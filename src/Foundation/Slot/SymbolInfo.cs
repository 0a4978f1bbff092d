namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A symbol on the reels, as the collectables see it.
	/// </summary>
	public class SymbolInfo
	{
	}
}
