namespace RENNOTIA.Foundation
{
	using System;

	/// <summary>
	/// A file that the renderer wraps into an object of the given type (a composition, a particle
	/// system), drawn at the given view size.
	/// </summary>
	public class WrappedAssetData : AssetData
	{
		public WrappedAssetData(string keyIn, Type typeIn) : this(keyIn, typeIn, 0f, 0f)
		{
		}

		/// <summary>
		/// A file read under another key (several keys may wrap the same file).
		/// </summary>
		public WrappedAssetData(string keyIn, string nameIn, Type typeIn) : base(keyIn, nameIn, AssetType.Wrapped)
		{
		}

		public WrappedAssetData(string keyIn, string nameIn, Type typeIn, float width, float height) : this(keyIn, nameIn, typeIn)
		{
		}

		public WrappedAssetData(string keyIn, Type typeIn, float width, float height) : base(keyIn, AssetType.Wrapped)
		{
		}
	}
}
