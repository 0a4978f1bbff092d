namespace RENNOTIA
{
	/// <summary>
	/// Raised when a placeholder key has no value to replace it.
	/// </summary>
	public class SGKeyNotFoundException : SGException
	{
		public SGKeyNotFoundException(string key) : base("Key \"" + key + "\" was not found.")
		{
		}
	}
}
