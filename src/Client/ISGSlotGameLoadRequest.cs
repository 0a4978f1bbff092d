/*
 * Async request carrying the SGSlotGameInfo of the slot game being loaded.
 */
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client
{
	public interface ISGSlotGameLoadRequest : ISGAsyncRequest
	{
		SGSlotGameInfo SlotInfo { get; }
	}
}
