// Stand-in for the renderer: a symbol's queued hit animation; it shows nothing.
namespace RENNOTIA.Foundation.Slot
{
	public class HydraSymbolActionHitAnimation
	{
		public HydraSymbolActionHitAnimation(float fStart, float fDuration, AnimatingTileMap animation)
		{
		}
	}
}
