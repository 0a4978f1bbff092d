/*
 * Event object signalling a sign-out; it carries no data.
 */
namespace RENNOTIA.Client.QHS {
	public class QHSSignOutEvent {


        public QHSSignOutEvent()
        {
        }
    }
}
