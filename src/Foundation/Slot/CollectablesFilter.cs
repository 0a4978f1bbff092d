namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Filters the symbols that may carry collectables.
	/// </summary>
	public class CollectablesFilter
	{
		public delegate void FilterDelegate(SymbolInfo[] infos);
	}
}
