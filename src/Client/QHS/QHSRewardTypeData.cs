/*
 * Wraps the array of rewards the server sends under "message_of_the_day".
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
	public class QHSRewardTypeData
	{
		public QHSRewardTypeData ()
		{
		}

		[JsonProperty ("message_of_the_day")]
		public QHSRewardData[] Rewards { get; private set; }
	}
}
