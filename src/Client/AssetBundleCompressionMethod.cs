/*
 * A serializable choice between 7Zip and LZ4 compression for asset bundles; Compress7Zip is value
 * zero, and so the default.
 */
using System;

namespace RENNOTIA.Client
{
	[Serializable]
	public enum AssetBundleCompressionMethod
	{
		Compress7Zip,
		CompressLZ4,
	}
}
