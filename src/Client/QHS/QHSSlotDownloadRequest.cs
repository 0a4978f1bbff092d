/*
 * A download request that holds the slot game info it was built for, set once in the constructor.
 */
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client.QHS
{
	public partial class QHSSlotGameService
	{
		protected class QHSSlotDownloadRequest : SGAsyncRequestObject, ISGSlotGameDownloadRequest
		{
			public SGSlotGameInfo SlotInfo { get; protected set; }
			
			public QHSSlotDownloadRequest(SGSlotGameInfo info) { SlotInfo = info; }
		}
	}
}
