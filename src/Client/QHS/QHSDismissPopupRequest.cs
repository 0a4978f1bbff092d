/*
 * Request that dismisses one popup message for a player. It sends the player, the popup id, the
 * type id and a hash of the latter two; all four JSON names match the braced endpoint segments.
 */
using RENNOTIA.Client;

namespace RENNOTIA.Client.QHS 
{
    public class QHSDismissPopupRequest : QHSServerRequest
    {
        public QHSDismissPopupRequest(int playerId, string popupId, string typeId) : base ("/message/dismiss/{player}/{message}/{message_type}/{hashedMessageId}")
        {
            this.PlayerId = playerId;
            this.PopupId = popupId;
            this.TypeId = typeId;
            // This must run after PopupId and TypeId are set, because it hashes their plain
            // concatenation: popup 12 with type promo hashes 12promo.
            this.MD5HashString = (PopupId + TypeId).Md5Sum();
        }

        [Newtonsoft.Json.JsonProperty("player")]
        public int PlayerId
        {
            get;
            private set;
        }

        [Newtonsoft.Json.JsonProperty("message")]
        public string PopupId
        {
            get;
            private set;
        }

        [Newtonsoft.Json.JsonProperty("message_type")]
        public string TypeId
        {
            get;
            private set;
        }

        [Newtonsoft.Json.JsonProperty("hashedMessageId")]
        public string MD5HashString
        {
            get;
            private set;
        }
    }
}
