// Stand-in for the renderer: sprites kept in ordered layers (drawn bottom layer first); it draws nothing.
namespace RENNOTIA.Foundation
{
	using System.Collections.Generic;

	public class SpriteManager
	{
		List<int> m_layerOrder = new List<int>();
		Dictionary<int, List<PhantomSprite>> m_layers = new Dictionary<int, List<PhantomSprite>>();

		public SpriteManager(int iBaseLayer)
		{
			PushLayer(iBaseLayer);
		}

		/// <summary>
		/// Adds the layer on top of the others.
		/// </summary>
		public void PushLayer(int iLayer)
		{
			m_layerOrder.Remove(iLayer);
			m_layerOrder.Add(iLayer);
			if (!m_layers.ContainsKey(iLayer)) { m_layers[iLayer] = new List<PhantomSprite>(); }
		}

		/// <summary>
		/// Puts the layer just below another one.
		/// </summary>
		public void InsertLayer(int iLayer, int iAboveLayer)
		{
			m_layerOrder.Remove(iLayer);
			int index = m_layerOrder.IndexOf(iAboveLayer);
			m_layerOrder.Insert(index < 0 ? m_layerOrder.Count : index, iLayer);
			if (!m_layers.ContainsKey(iLayer)) { m_layers[iLayer] = new List<PhantomSprite>(); }
		}

		/// <summary>
		/// Adds the sprite on top of the layer's sprites.
		/// </summary>
		public void PushNewSpriteToLayer(PhantomSprite sprite, int iLayer)
		{
			m_layers[iLayer].Add(sprite);
		}
	}
}
