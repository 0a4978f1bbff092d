/*
 * Server request contract for a Facebook login, carrying a settable user Id and access token.
 */
namespace RENNOTIA.Client
{
	public interface ISGFacebookLoginServerRequest : ISGAsyncRequest, ISGServerRequest
	{
		string Id { get; set; }

		string AccessToken { get; set; }
	}
}
