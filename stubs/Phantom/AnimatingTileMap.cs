// Stand-in for the renderer: a frame animation over a tile map; the art is blank and it lasts no time.
namespace RENNOTIA.Foundation
{
	public class AnimatingTileMap
	{
		public AnimatingTileMap()
		{
		}

		public AnimatingTileMap(PhantomTileMap tileMap, PhantomTileMap flippedTileMap, int firstFrame, int lastFrame, int startFrame, float fps)
		{
		}

		public AnimatingTileMap(PhantomTileMap tileMap, int firstFrame, int lastFrame, float fps)
		{
		}

		public AnimatingTileMap(PhantomTileMap tileMap, PhantomTileMap flippedTileMap, int firstFrame, int lastFrame, int startFrame, float fps, bool loops)
		{
		}

		public AnimatingTileMap(PhantomTileMap tileMap, PhantomTileMap flippedTileMap, int firstFrame, int lastFrame, int startFrame, float fps, bool loops, float delay, int loopFrame, int loopCount)
		{
		}

		public AnimatingTileMap(PhantomTileMap tileMap, int firstFrame, int lastFrame, float fps, bool loops)
		{
		}

		public void StartAnimating()
		{
		}

		public virtual AnimatingTileMap Clone()
		{
			return (AnimatingTileMap)MemberwiseClone();
		}

		public virtual float GetAnimationDuration()
		{
			return 0f;
		}

		public int GetEndFrame()
		{
			return 0;
		}

		public float GetFrameRate()
		{
			return 16f;
		}

		/// <summary>
		/// Plays the frames from first to last at the rate, looping (back to the loop frame) if asked.
		/// </summary>
		public void SetPlaybackInfo(int firstFrame, int lastFrame, float fps, bool loops, float delay, int startFrame, int loopFrame)
		{
		}

		public void SetPlaybackInfo(int firstFrame, int lastFrame, float fps, bool loops, int delay, int startFrame)
		{
		}

		public int GetCurrentFrame()
		{
			return 0;
		}

		/// <summary>
		/// Plays the frames backward.
		/// </summary>
		public void FlipPlayback()
		{
		}
	}
}
