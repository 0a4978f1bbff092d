namespace RENNOTIA.Foundation
{
    using System;

    /// <summary>
    /// Errors that will be passed to the Error event
    /// </summary>
    public enum OnDemandErrorCodes
    {
        /// <summary>
        /// The enum values are implicit, so LocalFileReadError is 0 and LocalFileWriteError is 1;
        /// reordering changes these codes.
        /// </summary>
        LocalFileReadError, //using code 0
        LocalFileWriteError, //using code 1
        /// <summary>Web access error.</summary>
        WebError,
        /// <summary>
        /// creating the texture failed
        /// </summary>
        LoadIntoTextureError
    }

    /// <summary>
    /// Interface for the OnDemandAsset, mainly meant for the loader to use OnDemandAssets generically on the ResourceHolder, missing functions that
    /// the loader needs so it doesnt do casts every frame for example
    /// </summary>
    public interface IOnDemandAsset
    {
        event OnDemandAsset.OnDemandError OnErrorEvent;
        OnDemandPathSettings pathSettings { get; set; }
        OnDemandClearSettings cacheClearSettings { get; set; }

        //direct copies of the ILoadable
        void Load();

        void Unload();
        void Update();

        //special sets
        void SetTarget(string name);

        /// <summary>
        /// gets the current state (loading, checking, generating, live so on)
        /// </summary>
        OnDemandState GetCurrentState();

        /// <summary>
        /// return the progress percentage in a 0-1 value
        /// </summary>
        float Progress();
    }
}
