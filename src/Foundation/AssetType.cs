namespace RENNOTIA.Foundation
{
    /// <summary>
    /// Represents what type of data the asset is made up of.
    /// </summary>
    public enum AssetType
    {
        /// <summary>
        /// Image asset.
        /// </summary>
        Texture = 0,

        /// <summary>
        /// Sound asset.
        /// </summary>
        Audio,

        /// <summary>
        /// Deprecated text asset.
        /// </summary>
        Text,

        /// <summary>
        /// Wraping asset.
        /// </summary>
        Wrapped,
    };
}
