// Stand-in for the renderer: a symbol drawn outside its reel's clip, with sprites drawn over it.
namespace RENNOTIA.Foundation.Slot
{
	public class HydraSymbolUnclipped : HydraSymbol
	{
		PhantomArrayList<PhantomSprite> m_overlays = new PhantomArrayList<PhantomSprite>();

		public HydraSymbolUnclipped(int index, AnimatingTileMap animation, float width, float height, bool clipped, PhantomRect clipRect)
			: base(index, animation, width, height)
		{
		}

		public void AddOverlayAnimationSprite(PhantomSprite sprite)
		{
			m_overlays.Add(sprite);
		}

		public HydraSymbolUnclipped(int index, AnimatingTileMap animation, float width, float height)
			: this(index, animation, width, height, true, null)
		{
		}

		public HydraSymbolUnclipped(int index, AnimatingTileMap animation, float width, float height, bool clipped)
			: this(index, animation, width, height, clipped, null)
		{
		}
	}
}
