/*
 * Async request carrying the SGSlotGameInfo of the slot game to download.
 */
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client
{
	public interface ISGSlotGameDownloadRequest : ISGAsyncRequest
	{
		SGSlotGameInfo SlotInfo{ get; }
	}
}
