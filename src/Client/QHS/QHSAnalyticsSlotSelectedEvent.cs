/*
 * Wraps the selected slot's data so it can travel as one analytics event.
 */
namespace RENNOTIA.Client.QHS
{

    public class QHSAnalyticsSlotSelectedEvent
    {
        public QHSAnalyticsSlotSelectedEvent(QHSSlotData data)
        {
            SlotData = data;
        }

        public QHSSlotData SlotData { get; protected set; }
    }
}
