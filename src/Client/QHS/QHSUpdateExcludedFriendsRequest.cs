/*
 * Request that updates excluded friends for one kind of friend request. It sends the request type,
 * the player id and the target ids as a single string.
 */
using System;
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
    public class QHSUpdateExcludedFriendsRequest : QHSServerRequest
    {
        [JsonProperty("request")]
        private RequestType Request { get; set; }
        public enum RequestType
        {
            [JsonProperty("gift")]
            gift,
            [JsonProperty("invite")]
            Invite,
            [JsonProperty("ask_for_help")]
            AskForHelp
        }

        [JsonProperty("player_id")]
        private int PlayerId { get; set; }

        [JsonProperty("ids")]
        private string ToIds { get; set; }

        public QHSUpdateExcludedFriendsRequest(RequestType requestType, int playerId, string[] toIds) : base("/friend/{request}/{player_id}")
        {
            PlayerId = playerId;
            Request = requestType;
            // Joins the ids with commas, so 1 and 2 give 1,2. An empty array gives an empty
            // string, and a null array throws ArgumentNullException.
            ToIds = String.Join(",", toIds);
        }
    }
}
