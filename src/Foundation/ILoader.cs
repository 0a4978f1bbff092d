/*
 * Contract for a loader: load with a completion callback, unload now or queued, and an Update
 * step.
 */
namespace RENNOTIA.Foundation
{
    using System;

    public interface ILoader
    {
        void Load(ILoadable loadable, Action doneLoadingAssetsCallBack);

        void QueueUnload(ILoadable loadable);

        void Update();

        void Unload(ILoadable loadable);

        MemoryManager memoryManager { get; }
    }
}
