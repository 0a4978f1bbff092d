/*
 * Event carrying a referrer string; QHSFacebookService broadcasts it and QHSReferrerService
 * handles it.
 */
namespace RENNOTIA.Client.QHS
{
    public class QHSReferrerReceivedEvent
    {
		public string Referrer { get; private set; }

        public QHSReferrerReceivedEvent(string referrer)
        {
			Referrer = referrer;
        }
    }
}
