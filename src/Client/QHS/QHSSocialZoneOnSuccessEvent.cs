/*
 * Event carrying which social zone type succeeded and how many friends were invited. The count is
 * 0 when the caller omits it.
 */
namespace RENNOTIA.Client.QHS
{
    public class QHSSocialZoneOnSuccessEvent
    {
        public QHSSocialService.SocialZoneTypeEnum SocialZoneType;
        public int amountOfFriendsInvited;
        public QHSSocialZoneOnSuccessEvent(QHSSocialService.SocialZoneTypeEnum socialZoneType, int amountOfFriendsInvited = 0)
        {
            this.amountOfFriendsInvited = amountOfFriendsInvited;
            SocialZoneType = socialZoneType;
        }
    }
}
