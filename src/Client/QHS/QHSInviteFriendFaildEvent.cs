/// <summary>
/// Event for listener
/// </summary>
namespace RENNOTIA.Client.QHS
{
    public class QHSInviteFriendFaildEvent
    {
        /// <summary>
        /// Invitatetion friend object
        /// </summary>
        public QHSBasePlayerInfoData BasePlayerInfoData;

        /// <summary>
        /// Constructor>
        /// </summary>
        /// <param name="basePlayerInfoData">Invitation friend object</param>
        public QHSInviteFriendFaildEvent(QHSBasePlayerInfoData basePlayerInfoData)
        {
            // Holds the player info for the invite that failed.
            BasePlayerInfoData = basePlayerInfoData;
        }
    }
}
