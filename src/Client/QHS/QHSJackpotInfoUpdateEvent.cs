/*
 * Event carrying jackpot slot feature data grouped in lists under int keys, settable only from its
 * constructor.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSJackpotInfoUpdateEvent
    {
        public QHSJackpotInfoUpdateEvent(Dictionary<int, List<QHSJackpotSlotFeatureData>> data)
        {
            Data = data;
        }

        public Dictionary<int, List<QHSJackpotSlotFeatureData>> Data { get; private set; }
    }
}
