/*
 * Declares payline rendering: Create from a WinningLineInfo, draw below and above the symbols,
 * Reset and Initalize.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures
{
	public interface MTCoreIPaylineRenderComponent
	{
		void Create( WinningLineInfo payline );
		void DrawUnderSymbols();
		void DrawOverSymbols();
		void Reset();
		void Initalize();
	}
}
