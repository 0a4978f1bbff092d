/*
 * Plays a storyboard track picked by a RandomWithoutRepeat over the track array, and fades it out
 * on Stop. Play does nothing during free spins, so the track index keeps its earlier value.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures
{
	public class MTCoreStoryboardMusic 
	{
		protected PhantomSample[] storyBoardMusic;
		protected int iCurrentTrackIndex;
		protected RandomWithoutRepeat RWOR_StoryboardRandomizer;
		
		protected MTCoreIGameSupport gameSupport;
		
		/// <summary>
		/// Stop applies the fade-out duration; fadeInDuration is only stored and returned.
		/// </summary>
		protected float fadeInDuration = 800;
		protected float fadeOutDuration = 250;
		
		public MTCoreStoryboardMusic (PhantomSample[] theStoryBoardMusic, MTCoreIGameSupport supportedGame)
		{
			storyBoardMusic = theStoryBoardMusic;
			gameSupport = supportedGame;
			RWOR_StoryboardRandomizer = new RandomWithoutRepeat(0, storyBoardMusic.Length);
		}
		
		//
		// Duration Variables;
		public void SetFadeInDuration (float duration)
		{
			fadeInDuration = duration;
		}
		
		public float GetFadeInDuration ()
		{
			return fadeInDuration;
		}
		
		public void SetFadeOutDuration (float duration)
		{
			fadeOutDuration = duration;
		}
		
		public float GetFadeOutDuration ()
		{
			return fadeOutDuration;
		}
		//
		//
		
		public virtual void Play ()
		{
			if (!gameSupport.IsDoingFreeSpins())
			{
				iCurrentTrackIndex = RWOR_StoryboardRandomizer.GetNextIndex();
				storyBoardMusic[iCurrentTrackIndex].Play();
			}
		}
		
		public virtual void Stop ()
		{
			// iCurrentTrackIndex starts at 0, so before the first Play this checks track 0.
			if (storyBoardMusic[iCurrentTrackIndex].IsPlaying(0))
				storyBoardMusic[iCurrentTrackIndex].SetFadeOut(fadeOutDuration);
		}
	}
}
