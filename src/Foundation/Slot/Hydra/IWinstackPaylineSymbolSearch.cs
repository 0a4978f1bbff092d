/*
 * Maps a WinningLineInfo to a list of HydraSymbol; IWinstack accepts one through its
 * BonusPaylineSymbolSearch setter.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
	public interface IWinstackPaylineSymbolSearch
	{
		PhantomArrayList<HydraSymbol>	GetRelevantSymbolsForWinstackMiniSymbols( WinningLineInfo pWinningLine );
	}
}
