namespace RENNOTIA.Foundation
{
    using System;

    /// <summary>
    /// Gradient sampled by time and by starting pixel, per channel.
    /// </summary>
    public interface IPhantomGradient
    {
        /// <summary>
        /// Gets a random starting location for the gradient.
        /// </summary>
        /// <returns>Index</returns>
        int GetRandomIndex();

        /// <summary>
        /// Channel count
        /// </summary>
        int ChannelCount { get; }

        /// <summary>
        /// Gets the channel value at a given time.
        /// </summary>
        /// <returns>gradient value (0-1)</returns>
        /// <param name="timeInterp">Interp goes from number -1 to 1</param>
        /// <param name="referenceIndex">starting pixel</param>
        /// <param name="channel">1 = red, 2 = green, 3 = blue, 4 = alpha</param>
        float GetGradientValue(float timeInterp, int referenceIndex, int channel);
    }
}
