
/*
 * Reports a winning spin with the parent's keys and payload, but names it FreeWin or Win from the
 * snapshot's IsFreeSpin flag rather than from live client state.
 */
namespace RENNOTIA.Client.QHS
{
    public class QHSSpinCompletedWinUpSightEvent : QHSSpinCompletedUpSightEvent
    {
        public QHSSpinCompletedWinUpSightEvent(QHSAnalyticsSpinCompletedData data)
            : base(data)
        {
            
        }

        public override string mEventName
        {
            get
            {
                if (eventData.IsFreeSpin)
                {
                    return "FreeWin";
                }
                return "Win";
            }
        }
    }
}
