/*
 * Lobby fetch request for a player that, when a social id is supplied, also sends a friends count
 * and a key derived from both.
 */
using RENNOTIA.Client;

namespace RENNOTIA.Client.QHS
{
    public class QHSLobbyRequest : QHSServerRequest
    {
        public QHSLobbyRequest (int playerId, int playingFriendsNumber, string facebookID) : base ("/lobby/get/{player}")
        {
            this.Player = playerId;

            // With a null or empty id, Key stays null and PlayingFriendsNumber stays 0. Otherwise
            // the key hashes the id followed by the count, so id abc with 3 friends hashes abc3;
            // PlayingFriendsNumber must be assigned first because the hash reads it.
            if (!string.IsNullOrEmpty (facebookID))
            {
                this.PlayingFriendsNumber = playingFriendsNumber;
                this.Key = (facebookID + PlayingFriendsNumber).Md5Sum();
            }
        }

        public QHSLobbyRequest (int playerId) : base ("/lobby/get/{player}")
        {
            this.Player = playerId;
        }

        [Newtonsoft.Json.JsonProperty("player")]
        public int Player
        {
            get;
            private set;
        }

        [Newtonsoft.Json.JsonProperty("key")]
        public string Key
        {
            get;
            set;
        }

        [Newtonsoft.Json.JsonProperty("playing_friends")]
        public int PlayingFriendsNumber
        {
            get;
            set;
        }
    }
}
