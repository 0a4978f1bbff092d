namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A JSON descriptor file (a sprite sheet, a font) of an asset config.
	/// </summary>
	public class JsonAssetData : AssetData
	{
		public JsonAssetData(string keyIn) : base(keyIn, AssetType.Text)
		{
		}
	}
}
