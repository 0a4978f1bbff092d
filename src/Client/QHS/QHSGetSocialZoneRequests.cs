/*
 * Social-zone request carrying a player id and an access token in private properties. Their
 * JsonProperty attributes still make Json.NET write them despite the private access.
 */
using Newtonsoft.Json;
using RENNOTIA.Client;

namespace RENNOTIA.Client.QHS
{
    public class QHSGetSocialZoneRequests : QHSServerRequest
    {
        public QHSGetSocialZoneRequests(int playerId, string accessToken) : base("/lobby/social_zone/{player}")
        {
            AccessToken = accessToken;
            Player = playerId;
        }

        [JsonProperty("player")]
        int Player { get; set; }

        [JsonProperty("accessToken")]
        string AccessToken { get; set; }
    }
}
