/*
 * Event object naming which social zone type failed, using the enum nested in QHSSocialService.
 */
using RENNOTIA.Client.QHS;


namespace Assets.Sources.SG.Client.QHS.Services.Events
{
    class QHSSocialZoneOnFailEvent
    {
        public QHSSocialService.SocialZoneTypeEnum SocialZoneType;

        public QHSSocialZoneOnFailEvent(QHSSocialService.SocialZoneTypeEnum socialZoneType)
        {
            SocialZoneType = socialZoneType;
        }
    }
}
