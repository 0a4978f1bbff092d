using System.Collections.Generic;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Progress, weight, cancellation and completion events come from ISGAsyncRequest.
	/// </summary>
	public partial interface ISGAssetServiceLoadRequest : ISGAsyncRequest
	{
		bool Asyncronous { get; }
		IEnumerable<ISGAssetServiceLoadRequestItem> Items { get; }
		/// <summary>
		/// Items are added one at a time, and the read side is only an IEnumerable.
		/// </summary>
		void Add(ISGAssetServiceLoadRequestItem item);
	}

	/// <summary>
	/// The flags combine: for example, an InstantiateCount of 3 with Unload set evicts the asset
	/// once three instances exist.
	/// </summary>
	public interface ISGAssetServiceLoadRequestItem
	{
		// A unique identifier for the asset to instatiate/operate on.
		// With Addressables this is it typically the full path within
		// resources folder (where as Unity Legacy Resources is assumed
		// to be in Assets/Resources/.
		string AssetName { get; }

		// Should this asset be Loaded & Cached in memory (at least once).
		bool Load { get; }

		// Should this asset be Instantiated, if so how many instances.
		int InstantiateCount { get; }

		// Should this asset be Unloaded & Cache evicted from memory ASA it's instantiated.
		bool Unload { get; }

		// Callback to do custom processing on the Asset/GameOject.
		UnityEngine.Events.UnityEvent<UnityEngine.GameObject, int> OnInstantiated { get; }
	}
}
