/*
 * Holds the free-spins music tracks and swaps which one loops during free spins.
 * InitFreeSpinSamplesWithFSMusics must run before IncrementFreeSpinsMusic, because it fills the
 * track array and sets the current track that IncrementFreeSpinsMusic reads.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.EmeraldFallsHD {
    public class EmeraldFallsHDCelebrations : HydraSlotCelebrations {

        protected PhantomSample[] pSample_FreeSpinsMusics;

        public EmeraldFallsHDCelebrations(bool showingCash) : base(showingCash) { }
    
        public virtual void InitFreeSpinSamplesWithFSMusics(PhantomSample[] pSample_FSMusics, PhantomSample pSample_Bangup, PhantomSample pSample_Stinger) {

            pSample_FreeSpinsMusics = pSample_FSMusics;

            // Playback starts on element 9, so the array needs at least ten entries, matching
            // REELS_FREESPIN_SAMPLE_COUNT.
            pSample_FreeSpinsMusic = pSample_FreeSpinsMusics[9];
            pSample_FreeSpinsCounter = pSample_Bangup;
            pSample_FreeSpinsStinger = pSample_Stinger;

            pSprite_FreeSpinMusicController = new PhantomSprite();
            pSprite_FreeSpinCounterController = new PhantomSprite();
            pSprite_FreeSpinStingerController = new PhantomSprite();

        }

        public virtual void IncrementFreeSpinsMusic(int index) {
            // The old track is muted and stopped before the new one loops, so two tracks never
            // play at once.
            pSample_FreeSpinsMusic.SetVolume(0.0f);
            pSample_FreeSpinsMusic.Stop();
            pSample_FreeSpinsMusic = pSample_FreeSpinsMusics[index];
            pSample_FreeSpinsMusic.Loop();
        }
    }
}
