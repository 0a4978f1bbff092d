// Stand-in for the renderer: a frame animation over a tile map; the art is blank.
namespace RENNOTIA.Foundation
{
	public class AnimatingTileMap
	{
	}
}
