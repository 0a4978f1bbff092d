/*
 * Declares concrete UnityEvent subclasses that fix the argument types their listeners receive: a
 * string, an int slot id or bet index, a float progress, or an int paired with an exception. They
 * are needed because UnityEvent<T> is abstract and cannot be created directly.
 */
using RENNOTIA.Client.QHS.Services;
using UnityEngine.Events;

namespace RENNOTIA.Client.QHS
{
	public partial class QHSSlotGameService
	{
		protected class UnityStringEvent : UnityEvent<string> { }
		protected class QHSOnFreeSpinRoundStartedEvent : UnityEvent<FreeSpinStartedPayoutEventData> { }
		protected class QHSOnFreeSpinRoundEndedEvent : UnityEvent<FreeSpinStartedPayoutEventData> { }
		protected class OnStartLoadSlotEvent : UnityEvent<int> { }
		protected class OnSlotLoadCompleteEvent : UnityEvent<int, System.Exception> { }
		protected class OnSlotLoadProgressEvent : UnityEvent<float> { }
		protected class QHSQualifyBetsPopupClosedEvent : UnityEvent<int> { }
		protected class QHSStringEvent : UnityEvent<string> { }
		protected class QHSFreeSpinEvent : UnityEvent<string> { }
	}
}
