namespace RENNOTIA.Foundation
{
	/// <summary>
	/// One bundle of assets that a loadable loads.
	/// </summary>
	public class AssetConfig
	{
	}
}
