namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// The Play methods are ticked with the elapsed time; a result of zero or less means that phase
    /// is finished.
    /// </summary>
    public interface IPickemBonusMediaController
    {
        /// <sumsary>
        /// Gives the elapse frame time to the controller.
        /// </sumsary>
        void Update();

        /// <sumsary>
        /// Renders all of the sprites associated with this controller.
        /// </sumsary>
        void Draw();

        /// <sumsary>
        /// Resets the graphics back to zero.
        /// </sumsary>
        void ResetGFX();

        /// <sumsary>
        /// Plays intro this on a logical tick.
        /// </sumsary>
        /// <returns>(Zero or negative) if finished, otherwise (greater than zero) the delta time remaining on this bit of logic.</returns>
        float PlayIntro(float fTime);

        /// <sumsary>
        /// Plays activate buttons this on a logical tick.
        /// </sumsary>
        /// <returns>(Zero or negative) if finished, otherwise (greater than zero) the delta time remaining on this bit of logic.</returns>
        float PlayActivateButtons(float fTime);

        /// <sumsary>
        /// Plays show picked this on a logical tick.
        /// </sumsary>
        /// <returns>(Zero or negative) if finished, otherwise (greater than zero) the delta time remaining on this bit of logic.</returns>
        float PlayShowPicked(float fTime, int iWinningID);

        /// <sumsary>
        /// Plays show unpicked this on a logical tick.
        /// </sumsary>
        /// <returns>(Zero or negative) if finished, otherwise (greater than zero) the delta time remaining on this bit of logic.</returns>
        float PlayShowUnpicked(float fTime);

        /// <sumsary>
        /// Plays outro this on a logical tick.
        /// </sumsary>
        /// <returns>(Zero or negative) if finished, otherwise (greater than zero) the delta time remaining on this bit of logic.</returns>
        float PlayOutro(float fTime);

        /// <sumsary>
        /// Plays pay and leave this on a logical tick.
        /// </sumsary>
        /// <returns>(Zero or negative) if finished, otherwise (greater than zero) the delta time remaining on this bit of logic.</returns>
        float PlayPayAndLeave(float fTime);

        /// <sumsary>
        /// Deinitializes this object.
        /// </sumsary>
        void DeInit();

        /// <sumsary>
        /// Whether or not the player can pick again.
        /// </sumsary>
        bool ShouldPickAgain(int iWinningID);
    }
}
