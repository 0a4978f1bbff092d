/*
 * Minimal friend contract holding only a string Id, which ISGFacebookService.GetFriend<T> takes as
 * its lookup key.
 */
namespace RENNOTIA.Client
{
	public interface ISGFacebookFriendModel
	{
		string Id { get; }
	}
}
