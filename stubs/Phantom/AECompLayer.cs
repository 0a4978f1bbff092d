// Stand-in for the renderer: a layer of a layered animation; it keeps the sprite put in its place.
namespace RENNOTIA.Foundation
{
	public class AECompLayer
	{
		PhantomSprite m_replacement;

		public void SetDisabled(bool disabled)
		{
		}

		public void SetReplacementSprite(PhantomSprite sprite)
		{
			m_replacement = sprite;
		}

		/// <summary>
		/// The width the layer is drawn at: none, its art is blank.
		/// </summary>
		public float GetDrawWidth()
		{
			return 0f;
		}

		public PhantomSprite GetReplacementSprite()
		{
			return m_replacement;
		}
	}
}
