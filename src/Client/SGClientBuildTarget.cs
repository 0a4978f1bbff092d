
namespace RENNOTIA.Client
{
	/// <summary>
	/// Specific platforms for which a build was produced: android or iOS
	/// </summary>
	public enum SGClientBuildTarget
	{
		/// <summary>
		/// Lowercase member names.
		/// </summary>
		android,
		ios
	}
}
