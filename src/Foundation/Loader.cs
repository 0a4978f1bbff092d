namespace RENNOTIA.Foundation
{
    public enum LoadingState
    {
        /// <summary>
        /// Canceled is described as not yet started, while Canceling is one already in progress.
        /// </summary>
        None, // Default state. Means not loaded or queued.
        Loading, // Loading in progress.
        Canceling, // A cancel was requested and is in progress.
        Canceled, // A cancel was requested but has not yet started.
        Loaded, // Fully loaded.
        Unloaded // Fully unloaded.
    }

    public enum LoadingType
    {
        None,
        LoadFromFile,
        LoadFromBundle
    }
}
