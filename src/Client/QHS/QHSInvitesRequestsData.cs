using Newtonsoft.Json;


namespace RENNOTIA.Client.QHS
{
    [JsonObject("invite", MemberSerialization = MemberSerialization.OptIn)]
    public class QHSInvitesRequestsData : SGRecordKeyObject
    {


        /// <summary>
        /// Initializes a new instance of the <see cref="SG.Client.QHS.QHSInvitesRequestsData"/> class.
        /// </summary>
        public QHSInvitesRequestsData() { }


        /// <summary>
        /// Name kept in the JSON key's own form; renaming the property does not change the wire key
        /// because JsonProperty sets it.
        /// </summary>
        [JsonProperty("invite_reward")]
        public long invite_reward { get;  set; }


        /// <summary>
        /// Ids of friends already invited; null when the key is absent from the reply.
        /// </summary>
        [JsonProperty("already_invited_ids")]
        public string[] AlreadyInvitedFriends { get;  set; }

	}
}
