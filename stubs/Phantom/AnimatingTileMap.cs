// Stand-in for the renderer: a frame animation over a tile map; the art is blank and it lasts no time.
namespace RENNOTIA.Foundation
{
	public class AnimatingTileMap
	{
		protected PhantomTileMap pTileMap;
		protected bool bLoops;

		public AnimatingTileMap()
		{
		}

		public AnimatingTileMap(PhantomTileMap tileMap, int[] frames, int firstFrame, int lastFrame, int startFrame, float fps)
		{
			pTileMap = tileMap;
		}

		public virtual AnimatingTileMap Clone()
		{
			return (AnimatingTileMap)MemberwiseClone();
		}

		public virtual float GetAnimationDuration()
		{
			return 0f;
		}
	}
}
