namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD
{
	/// <summary>
	/// The assets the original-IP games share: the reel stop and click-to-start sounds, the
	/// celebration win sounds and voices (per celebration level) and the celebration coins.
	/// </summary>
	public class OIPBaseAssetMap : AssetMap
	{
		public const int CELEBRATION_LEVELS = 10;

		public PhantomSample pSample_ReelStop;
		public PhantomSample pSample_ClickToStart;
		/// <summary>
		/// Per celebration level, the sound of the win.
		/// </summary>
		public PhantomSample[] pSample_CelebrationWins;
		/// <summary>
		/// Per voice set, per celebration level, the voice calling the win.
		/// </summary>
		public PhantomSample[][] pSample_CelebrationVoice;
		public NewPhantomParticleSystem pPart_CelebrationCoins;

		public OIPBaseAssetMap(Atlas atlas) : base(atlas)
		{
		}

		protected override void InitAssetConfigs()
		{
			base.InitAssetConfigs();
			AssetConfig assetConfig = new AssetConfig("OIPBase.unity3d");
			assetConfig.AddFileToLoad(new AssetData("SND_ReelStop", "ReelStop", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ClickToStart", "ClickToStart", AssetType.Audio));
			for (int i = 0; i < CELEBRATION_LEVELS; i++)
			{
				assetConfig.AddFileToLoad(new AssetData("SND_CelebrationWin" + i, "CelebrationWin" + i, AssetType.Audio));
			}
			for (int iVoice = 0; iVoice < 4; iVoice++)
			{
				for (int i = 0; i < CELEBRATION_LEVELS; i++)
				{
					assetConfig.AddFileToLoad(new AssetData("SND_CelebrationVoice" + iVoice + "_" + i, "CelebrationVoice" + iVoice + "_" + i, AssetType.Audio));
				}
			}
			assetConfig.AddFileToLoad(new WrappedAssetData("CelebrationCoins", "CelebrationCoins", typeof(NewPhantomParticleSystem), viewWidth, viewHeight));
			assetConfigs.Add(assetConfig);
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			pSample_ReelStop     = GetPhantomSample("SND_ReelStop");
			pSample_ClickToStart = GetPhantomSample("SND_ClickToStart");
			pSample_CelebrationWins = new PhantomSample[CELEBRATION_LEVELS];
			for (int i = 0; i < CELEBRATION_LEVELS; i++)
			{
				pSample_CelebrationWins[i] = GetPhantomSample("SND_CelebrationWin" + i);
			}
			pSample_CelebrationVoice = new PhantomSample[4][];
			for (int iVoice = 0; iVoice < pSample_CelebrationVoice.Length; iVoice++)
			{
				pSample_CelebrationVoice[iVoice] = new PhantomSample[CELEBRATION_LEVELS];
				for (int i = 0; i < CELEBRATION_LEVELS; i++)
				{
					pSample_CelebrationVoice[iVoice][i] = GetPhantomSample("SND_CelebrationVoice" + iVoice + "_" + i);
				}
			}
			pPart_CelebrationCoins = GetNewParticleSystem("CelebrationCoins");
		}
	}
}
