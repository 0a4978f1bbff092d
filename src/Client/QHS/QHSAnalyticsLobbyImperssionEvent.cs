/*
 * Holds one lobby-load analytics record: the load context, the whole seconds the load took, and
 * the visible and server-side slot counts, all captured when the object is built.
 */
using System;

namespace RENNOTIA.Client.QHS
{

    public class QHSAnalyticsLobbyImperssionEvent
    {
        public QHSAnalyticsLobbyImperssionEvent(QHSLobbyLoadContext context, DateTime startLoadTime, int slotsCount, int totalServerSlotsCount)
        {
            LoadContext = context;
            // Measured against UtcNow, so startLoadTime must be a UTC time; the cast truncates, so
            // a 2.9 second load records 2.
            LoadDuration = (long)(DateTime.UtcNow - startLoadTime).TotalSeconds;
            SlotsCount = slotsCount;
            TotalServerSlotsCount = totalServerSlotsCount;
        }

        public QHSLobbyLoadContext LoadContext { get; protected set; }

        public long LoadDuration { get; set; }

        public int SlotsCount { get; set; }

        public int TotalServerSlotsCount { get; set; }
    }

}
