/*
 * Login reply that extends the lobby reply with the player's uuid, a new-player flag, the CDN
 * server and config. It implements the uuid and account player id interfaces, taking the id from
 * the inherited Player.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
    // Class representing json response from login server request
    public class QHSLoginResponse : QHSLobbyResponse, ISGUUIDEvent, IAccountPlayerIdResponse
    {
        [JsonProperty("uuid")]
        public string UUID { get; private set; }

        [JsonProperty("is_new_player")]
        public bool IsNew { get; set; }

        [JsonProperty("cdn_server")]
        public string CDNServer { get;  private set; }

        [JsonProperty("config")]
        public QHSConfigData Config { get;  private set; }

        public int PlayerId
        {
            get
            {
                // Returns -1 when the reply carried no player object, instead of throwing.
                return Player != null ? Player.ID : -1;
            }
        }
    }
}
