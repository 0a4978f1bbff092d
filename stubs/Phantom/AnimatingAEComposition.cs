// Stand-in for the renderer: a layered animation; it keeps the sprites put in place of its layers and lasts no time.
namespace RENNOTIA.Foundation
{
	using System.Collections.Generic;

	public class AnimatingAEComposition : AnimatingTileMap
	{
		Dictionary<int, PhantomSprite> m_layerSprites = new Dictionary<int, PhantomSprite>();
		Dictionary<int, AECompLayer> m_layers = new Dictionary<int, AECompLayer>();

		public AnimatingAEComposition()
		{
		}

		public AnimatingAEComposition(string name)
		{
		}

		public override AnimatingTileMap Clone()
		{
			var clone = (AnimatingAEComposition)MemberwiseClone();
			clone.m_layerSprites = new Dictionary<int, PhantomSprite>(m_layerSprites);
			clone.m_layers = new Dictionary<int, AECompLayer>();
			return clone;
		}

		/// <summary>
		/// Whether the composition starts over when it ends.
		/// </summary>
		public void SetLoopFlag(bool loops)
		{
		}

		public void CreateRelativeClipRect(PhantomRect clipRect)
		{
		}

		/// <summary>
		/// Whether the composition is clipped to its relative clip rect (nothing is drawn).
		/// </summary>
		public void SetRelativeClipRect(bool bClipped)
		{
		}

		public void ReplaceLayerWithPhantomSprite(int iLayer, PhantomSprite pSprite)
		{
			m_layerSprites[iLayer] = pSprite;
		}

		public AECompLayer GetLayer(int iLayer)
		{
			AECompLayer layer;
			if (!m_layers.TryGetValue(iLayer, out layer)) { m_layers[iLayer] = layer = new AECompLayer(); }
			return layer;
		}

		public void SetLayerDisabled(int iLayer, bool disabled)
		{
			GetLayer(iLayer).SetDisabled(disabled);
		}

		public void SetAttachedLayersToAnimateSimultaneously(bool simultaneous)
		{
		}
	}
}
