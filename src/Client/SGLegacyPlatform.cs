namespace RENNOTIA.Client
{
	/// <summary>
	/// For backward capability, application is fetching and downloading not only unique assets but all the complete asset packages. That’s why content managers are using legacy platform resolution as follows:
	/// </summary>
	public enum SGLegacyPlatform
	{
		/// <summary>
		/// Each legacy package name stands for a platform and resolution pair.
		/// </summary>
		android, androidHD, iOS, iOSHD, kindle // Out legacy platform resolution
	}
}
