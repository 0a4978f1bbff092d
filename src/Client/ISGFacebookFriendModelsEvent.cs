/*
 * Event payload contract carrying a sequence of friend models typed as the base
 * ISGFacebookFriendModel.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client
{
	public interface ISGFacebookFriendModelsEvent
	{
		IEnumerable<ISGFacebookFriendModel> Friends { get; }
	}
}
