// Stand-in for the renderer: a symbol's queued child sprite, drawn with it for the duration; it shows nothing.
namespace RENNOTIA.Foundation.Slot
{
	public class HydraSymbolActionChildSprite : HydraSymbolActionHitAnimation
	{
		/// <summary>
		/// Whether the child takes the symbol's fade level.
		/// </summary>
		public bool bTrackFadeLevel = true;

		public HydraSymbolActionChildSprite(float fStart, float fDuration, PhantomSprite sprite)
			: base(fStart, fDuration, null)
		{
		}
	}
}
