namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// The assets every Hydra game shares: the payline art, the button sounds and the payline
	/// documents the games take from the shared bundle.
	/// </summary>
	public class HydraBaseAssetMap : AssetMap
	{
		public PhantomTexture paylineDrawable;
		public PhantomTexture payboxDrawable;
		public PhantomTexture pTexture_coloredBox;
		public PhantomSample  pSample_ButtonClick;
		/// <summary>
		/// The bell that rings in a game's free spins.
		/// </summary>
		public PhantomSample  pSAmple_ZBELL_03a2;

		public HydraBaseAssetMap(Atlas atlas) : base(atlas)
		{
		}

		protected override void InitAssetConfigs()
		{
			base.InitAssetConfigs();
			AssetConfig assetConfig = new AssetConfig("HydraBase.unity3d");
			assetConfig.AddFileToLoad(new AssetData("SND_ButtonClick", "ButtonClick", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("HandOfTheDevil_30_PaylineConfig", AssetType.Text));
			assetConfig.AddFileToLoad(new AssetData("SND_ZBELL_03a2", "ZBELL_03a2", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("PaylineConfiguration_50Lines_PawnStars", AssetType.Text));
			assetConfig.AddFileToLoad(new AssetData("PaylineConfiguration_40_Lines_5x4_Velranex", AssetType.Text));
			assetConfigs.Add(assetConfig);
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			paylineDrawable     = GetPhantomTextureFromJSON("Payline");
			payboxDrawable      = GetPhantomTextureFromJSON("Paybox");
			pTexture_coloredBox = GetPhantomTextureFromJSON("ColoredBox");
			pSample_ButtonClick = GetPhantomSample("SND_ButtonClick");
			pSAmple_ZBELL_03a2  = GetPhantomSample("SND_ZBELL_03a2");
		}
	}
}
