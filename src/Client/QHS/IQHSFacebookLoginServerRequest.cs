/*
 * Facebook login request with two extra settable fields: the number of playing friends and a key
 * string.
 */
namespace RENNOTIA.Client.QHS
{
	public interface IQHSFacebookLoginServerRequest : ISGAsyncRequest, ISGFacebookLoginServerRequest, ISGServerRequest, IReferrerRequest
	{
		int PlayingFriendsNumber { get; set;}

		string Key { get; set; }
	}
}
