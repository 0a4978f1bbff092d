// Stand-in for the renderer: a texture; the art is blank.
namespace RENNOTIA.Foundation
{
	public class PhantomTexture
	{
		public PhantomTexture(UnityEngine.Texture texture)
		{
		}
	}
}
