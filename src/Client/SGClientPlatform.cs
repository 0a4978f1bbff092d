
namespace RENNOTIA.Client
{
	/// <summary>
	/// Different platforms for wich a place the game is deployed to: android, iOS, Kindle
	/// </summary>
	public enum SGClientPlatform
	{
		/// <summary>
		/// Kindle counts as its own deploy target even though there is no Kindle build target.
		/// </summary>
		android, 
		iOS,
		kindle,
		tvos
	}
}
