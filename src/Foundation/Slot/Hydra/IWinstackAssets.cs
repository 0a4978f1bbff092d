/*
 * Declares ten getters for winstack sprites and sprite arrays, the cell grid as a jagged array,
 * and the origin rect for the mini symbols.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
	public interface IWinstackAssets
	{
		PhantomSprite					GetWinstackLogo();
		PhantomSprite					GetWinstackPanel();
		PhantomSprite					GetWinstackCellBackground();
		PhantomSprite					GetWinstackPaysGraphic();
		PhantomSprite					GetWinstackPaysFont();
		PhantomSprite					GetWinstackLineIndexFont();
		PhantomSprite[]					GetWinstackLineType();
		PhantomSprite[]					GetWinstackMiniSymbols();
		WinstackGridCell[][]			GetWinstackCells();
		PhantomRect						GetWinstackMiniSymbolOriginRect();
	}
}
