namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// The assets the studio's games share: the coin particles of the celebrations.
	/// </summary>
	public class HydraVelranexAssetMap : AssetMap
	{
		public NewPhantomParticleSystem pParticle_Coins;
		public NewPhantomParticleSystem pParticle_CoinsAndBills;
		public NewPhantomParticleSystem pParticle_GlowCoins;
		public NewPhantomParticleSystem pParticle_GlowCoinsAndGems;
		/// <summary>
		/// The screen coordinates of the studio's dashboard and paycharts.
		/// </summary>
		public CoordLoader coordLoader_DASH;

		public HydraVelranexAssetMap(Atlas atlas) : base(atlas)
		{
		}

		protected override void InitAssetConfigs()
		{
			base.InitAssetConfigs();
			AssetConfig assetConfig = new AssetConfig("HydraVelranex.unity3d");
			assetConfig.AddFileToLoad(new WrappedAssetData("Coins", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("CoinsAndBills", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("GlowCoins", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("GlowCoinsAndGems", typeof(NewPhantomParticleSystem)));
			assetConfigs.Add(assetConfig);
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			pParticle_Coins = GetNewParticleSystem("Coins");
			pParticle_CoinsAndBills = GetNewParticleSystem("CoinsAndBills");
			pParticle_GlowCoins = GetNewParticleSystem("GlowCoins");
			pParticle_GlowCoinsAndGems = GetNewParticleSystem("GlowCoinsAndGems");
			coordLoader_DASH = GetCoordLoader("HydraVelranexDashCoords");
		}

		/// <summary>
		/// The studio's in-game dashboard.
		/// </summary>
		public HydraDashboard CreateDashboard(PhantomTexture pTexture_Background = null, PhantomFont pFont_Meters = null)
		{
			return new HydraDashboard();
		}

		/// <summary>
		/// The studio's paycharts (the game adds its pages).
		/// </summary>
		public HydraPaychart CreatePaychart(PhantomArrayList<PhantomRect> pList_PaychartCoords)
		{
			return new HydraPaychart();
		}
	}
}
