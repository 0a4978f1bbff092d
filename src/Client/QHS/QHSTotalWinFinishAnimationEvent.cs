/*
 * Event object signalling that the total win animation has finished; it carries no data.
 */
namespace RENNOTIA.Client.QHS
{
    public class QHSTotalWinFinishAnimationEvent
    {
        public QHSTotalWinFinishAnimationEvent() {

        }
    }
}
