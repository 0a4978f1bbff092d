namespace RENNOTIA.Foundation
{
	/// <summary>
	/// One file of an asset config: the key the game asks it by and its name in the bundle.
	/// </summary>
	public class AssetData
	{
		public string    key;
		public string    name;

		public AssetData(string keyIn, AssetType typeIn) : this(keyIn, keyIn, typeIn)
		{
		}

		public AssetData(string keyIn, string nameIn, AssetType typeIn)
		{
			key  = keyIn;
			name = nameIn;
		}
	}
}
