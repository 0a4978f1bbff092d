using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Broadcast to have the bundle of the slot with the given ID downloaded.
	/// </summary>
	public class SGSlotGameDownloadRequest : SGAsyncRequest, ISGSlotGameDownloadRequest
	{
		public int ID { get; set; }

		public SGSlotGameInfo SlotInfo
		{
			get
			{
				SGSlotGameInfo info;
				SGSlotGameDefinitions.Instance.TryGetValue(ID, out info);
				return info;
			}
		}
	}
}
