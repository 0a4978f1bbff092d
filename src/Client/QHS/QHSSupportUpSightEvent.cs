/*
 * Base class for support analytics events. It stores a support context, fills st1 with Support and
 * st2 with a label for that context, and leaves the event name and payload to subclasses.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public abstract class QHSSupportUpSightEvent<T> : QHSUpSightEvent<T> where T : QHSUpSightEventJsonData
    {
        protected QHSSupportContext Context;

        public QHSSupportUpSightEvent(QHSSupportContext context) { Context = context; }

        protected string GetContextString()
        {
            switch (Context)
            {
                case QHSSupportContext.SUPPORT_CONTEXT_UNKNOWN:
                    return "Unknown";
                case QHSSupportContext.SUPPORT_CONTEXT_LOBBY:
                    return "Lobby";
                case QHSSupportContext.SUPPORT_CONTEXT_PURCHASE_FAILURE:
                    return "PurchaseCancelled";
            }

            // Reached for any context outside the three cases above, including enum values cast
            // from integers that no member defines.
            return "Empty";
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            dictionary.Add("st1", "Support");
            dictionary.Add("st2", GetContextString());
        }
    }
}
