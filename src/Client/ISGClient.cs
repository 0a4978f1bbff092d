/*
 * The central client contract, which is also a service provider, a message broadcaster and a
 * coroutine host. It holds the current player and reports build identity: product, version,
 * version code, build number, target, environment, and both a platform and an asset platform. It
 * also gives source repository, fork, branch and branch build id, and the serialization,
 * compression, slot, server, logging, device, asset and asset bundle services.
 */
using System;

namespace RENNOTIA.Client
{
	public interface ISGClient : ISGServiceProvider, ISGBroadcaster, ISGMonoBehaviour
	{
		RENNOTIA.Client.ISGPlayer Player { get; set; }

		string ProductName { get; }
		string BundleIdentifier { get; }
		string Version { get; }
		int VersionCode { get; }
		int BuildNumber { get; }
		SGClientBuildTarget BuildTarget { get; }
		SGEnvironment Environment { get; }
		SGClientPlatform Platform { get; }
		SGClientPlatform AssetPlatform { get; }

		string Repository { get; }
		string Fork { get; }
		string Branch { get; }
		string BranchBuildID { get; }

		/// <summary>
		/// This setter is write-only, so callers cannot read back whether device sleep is
		/// suspended.
		/// </summary>
		bool SuspendDeviceSleepTimer { set; }

		ISGSerializationService Serializer { get; }
		ISGCompressionService Compression { get; }
		ISGSlotGameService Slots { get; }
		ISGServerService Server { get; }
		ISGLoggingService Logger { get; }
		ISGDeviceService Device { get; }
		ISGAssetService Assets { get; }
		ISGAssetBundleService AssetBundles { get; }
	}
}
