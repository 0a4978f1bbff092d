/*
 * Event carrying the SupportedUnlockedSlots list of ints; the list reference is stored as passed,
 * not copied.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS.Events
{
    public class QHSUnlockSlotsEvent
    {
        public List<int> SupportedUnlockedSlots;

        public QHSUnlockSlotsEvent(List<int> supportedUnlockedSlots)
        {
            SupportedUnlockedSlots = supportedUnlockedSlots;
        }
    }
}
