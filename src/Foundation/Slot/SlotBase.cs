namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Reel motion phases; collectables and renderables receive these on each change.
    /// </summary>
    public enum ReelStates
    {
        STOPPED,
        WAITING_TO_START_SPIN,
        WINDING_UP,
        SPINNING,
        BOUNCING,
        SHIFTING,
        CASCADING,
        SHAKING
    }

    public enum ReelSpinDirections
    {
        FORWARDS,
        BACKWARDS
    }

    public enum ReelFadeStates
    {
        INVISIBLE,
        VISIBLE,
        FADE_IN,
        FADE_OUT,
        OFF
    }

    public enum RenderStates
    {
        SHOWING_REELS,
        SHOWING_PAYCHARTS,
        SHOWING_BONUS
    }

    /// <summary>
    /// Plain int constants rather than an enum, so other code can compare the mode as a raw int.
    /// </summary>
    public static class HydraMediaControllerEnums
    {

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // Slot Graphics mode
        /////////////////////////////////////////////////////////////////////////////////////////////////////
        public const int GRAPHICS_MODE_INSTASPINS      = 0;
        public const int GRAPHICS_MODE_STANDARD_DEFINITION = 1;
        public const int GRAPHICS_MODE_HIGH_DEFINITION     = 2;
    }

    /// <summary>
    /// The order here also fixes the underlying int values, so adding members in the middle changes
    /// the numbers.
    /// </summary>
    public enum GameStates
    {
        INSERTING_MONEY,
        PLACING_BETS,
        SPINNING_REELS,
        SHOWING_PAYLINES_BEFORE_PAYOUTS,
        SHOWING_PAYOUTS,
        SHOWING_FREE_SPINS_TRIGGERED,
        SHOWING_BONUS_TRIGGERED,
        TRANSITION_OUT_OF_FREE_SPINS,
        TRANSITION_OUT_OF_BONUS,
        DOING_BONUS,
        SHOWING_HAND_PAY_CHECK,
        SHOWING_FIVE_OF_A_KIND,
        SHOWING_HEAT_METER,
        FINISH_SHOWING_FREE_SPINS_TRIGGERED
    }

	public interface IAmbientFader
	{
		bool	LoopsWhilePlaying { get; set; }
		void	StopPreviousFade();
		/// <summary>
		/// Both times are in seconds; the sample is faded from fadeStartTime over the given
		/// duration.
		/// </summary>
		void	FadeOutSound(float _fadeStartTime, float _fFadeDuration, PhantomSample _sampleToFade);
		void	FadeInSound(float _fadeStartTime, float _fFadeDuration, PhantomSample _sampleToFade, int _playbackVolume);
		void	StopSound(PhantomSample _sampleToStop);
		void	StopSoundAtTime(float _fStopTime, PhantomSample _sampleToStop);
		void	Update();
	}

	public interface ISlotRenderable
	{
		void		OnReelStateChanged(ReelStates iReelState);
		void		Draw(float xMid, float yMid, RenderTransform renderTrans);
		UnityEngine.Vector3	GetLastDrawnScreenPosition();
	}

	public enum CreditCounterLoopTypes
	{
		GENERIC_DING = 0,
		NORMAL,
		SMALL_JACKPOT,
		LARGE_JACKPOT
	}

	#region Skittle Distortion Code

	/// <summary>
	///		Predefined skittle styles.  Used as an index into SkittleDrawables.
	/// </summary>
	public enum SkittleStyles
	{

		/// <summary>
		///		A skittle drawn with eight lines.  Very comman for wilds
		///		in modern slot games.
		/// </summary>
		Octagon = 0,  

		/// <summary>
		///		A skittle drawn as an oval.
		/// </summary>
		Oval,

		/// <summary>
		///		A skittle drawn as a circle.  Not particularly common in
		///		games that use skittles.
		/// </summary>
		Round,

		/// <summary>
		/// COUNT is a sentinel equal to the number of styles, used for sizing arrays indexed by
		/// style; add new styles above it.
		/// </summary>
		COUNT,
	}

	#endregion
}
