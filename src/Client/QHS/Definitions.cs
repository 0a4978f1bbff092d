/*
 * Holds string and integer constants: the storage keys for the product list and its version, a -1
 * marker for an unset version, a key string, and store page addresses for three platforms.
 */
namespace RENNOTIA.Client.QHS
{
	public static class Definitions
	{
		public const string ProductListVersionKey = "products_list_version_key";
		public const string ProductListKey = "products_list_key";
		public const int ProductListVersionNotSetValue = -1;

		public const string SecretKey = "YOUR_SECRET_KEY";

		public const string AndroidMarketUrl = "https://play.google.com/store/apps/details?id=com.example.slotsapp";
		public const string IOSMarketUrl = "https://appsto.re/us/example.i";

		public const string AmazonMarketUrl = "http://www.amazon.com/dp/B000000000";
	}
}
