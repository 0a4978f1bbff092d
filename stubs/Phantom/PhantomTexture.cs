// Stand-in for the renderer: a texture; the art is blank.
namespace RENNOTIA.Foundation
{
	public class PhantomTexture
	{
		UnityEngine.Texture m_texture;

		public PhantomTexture(UnityEngine.Texture texture)
		{
			m_texture = texture;
		}
	}
}
