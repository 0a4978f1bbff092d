/*
 * Contract for something a loader loads and unloads, exposing its loading state, completion
 * callback, resource holder and asset configs.
 */
namespace RENNOTIA.Foundation
{
    using System;

    public interface ILoadable
    {
        void Load();

        void Unload();

        LoadingState   loadingState        { get; }
        Action         doneLoadingAssetMapCallBack      { get; set; }
        ResourceHolder resourceHolder      { get; }
        PhantomArrayList<AssetConfig> assetConfigs { get; }
    }
}
