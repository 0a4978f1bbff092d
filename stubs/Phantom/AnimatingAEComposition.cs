// Stand-in for the renderer: a layered animation; it keeps the sprites put in place of its layers and lasts no time.
namespace RENNOTIA.Foundation
{
	using System.Collections.Generic;

	public class AnimatingAEComposition : AnimatingTileMap
	{
		Dictionary<int, PhantomSprite> m_layerSprites = new Dictionary<int, PhantomSprite>();
		string m_name;

		public AnimatingAEComposition(string name)
		{
			m_name = name;
		}

		public override AnimatingTileMap Clone()
		{
			var clone = (AnimatingAEComposition)MemberwiseClone();
			clone.m_layerSprites = new Dictionary<int, PhantomSprite>(m_layerSprites);
			return clone;
		}

		public void ReplaceLayerWithPhantomSprite(int iLayer, PhantomSprite pSprite)
		{
			m_layerSprites[iLayer] = pSprite;
		}
	}
}
