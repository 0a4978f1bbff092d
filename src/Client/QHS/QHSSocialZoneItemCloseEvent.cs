/*
 * Event object signalling that a social zone item was closed; it carries no data.
 */
namespace RENNOTIA.Client.QHS
{
    public class QHSSocialZoneItemCloseEvent
    {
        public QHSSocialZoneItemCloseEvent() { }
    }
}
