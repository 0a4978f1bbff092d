namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// The assets every Hydra game shares: the payline art, the button sounds and the payline
	/// documents the games take from the shared bundle.
	/// </summary>
	public class HydraBaseAssetMap : AssetMap
	{
		public PhantomTexture paylineDrawable;
		public PhantomTexture pTexture_coloredBox;
		public PhantomSample  pSample_ButtonClick;

		public HydraBaseAssetMap(Atlas atlas) : base(atlas)
		{
		}

		protected override void InitAssetConfigs()
		{
			base.InitAssetConfigs();
			AssetConfig assetConfig = new AssetConfig("HydraBase.unity3d");
			assetConfig.AddFileToLoad(new AssetData("SND_ButtonClick", "ButtonClick", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("HandOfTheDevil_30_PaylineConfig", AssetType.Text));
			assetConfigs.Add(assetConfig);
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			paylineDrawable     = GetPhantomTextureFromJSON("Payline");
			pTexture_coloredBox = GetPhantomTextureFromJSON("ColoredBox");
			pSample_ButtonClick = GetPhantomSample("SND_ButtonClick");
		}
	}
}
