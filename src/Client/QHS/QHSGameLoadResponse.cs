/*
 * Server reply to a game load, exposing the game payload alongside the shared fields.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
	public class QHSGameLoadResponse : QHSServerResponse
	{
		[JsonProperty("game")]
		public QHSGameLoadGameData Game { get;  private set; }
	}
}
