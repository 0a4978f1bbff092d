namespace RENNOTIA.Client.QHS
{
    /// <summary>
    /// Event for listener
    /// </summary>
    public class QHSInviteFriendEvent
    {
        /// <summary>
        /// Invitatetion friend object
        /// </summary>
        public QHSFriendInviteItem Friend;

        /// <summary>
        /// Constructor>
        /// </summary>
        /// <param name="friend">Invitatetion friend object</param>
        public QHSInviteFriendEvent(QHSFriendInviteItem friend)
        {
            // Holds the friend item the invite was sent for.
            Friend = friend;
        }
    }
}
