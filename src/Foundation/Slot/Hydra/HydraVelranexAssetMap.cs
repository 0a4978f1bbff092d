namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// The assets the studio's games share: the coin particles of the celebrations.
	/// </summary>
	public class HydraVelranexAssetMap : AssetMap
	{
		public NewPhantomParticleSystem pParticle_Coins;

		public HydraVelranexAssetMap(Atlas atlas) : base(atlas)
		{
		}

		protected override void InitAssetConfigs()
		{
			base.InitAssetConfigs();
			AssetConfig assetConfig = new AssetConfig("HydraVelranex.unity3d");
			assetConfig.AddFileToLoad(new WrappedAssetData("Coins", typeof(NewPhantomParticleSystem)));
			assetConfigs.Add(assetConfig);
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			pParticle_Coins = GetNewParticleSystem("Coins");
		}
	}
}
