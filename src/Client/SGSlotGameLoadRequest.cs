using UnityEngine;
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Broadcast to have a slot whose bundle is on the device loaded and started.
	/// </summary>
	public class SGSlotGameLoadRequest : SGAsyncRequest, ISGSlotGameLoadRequest
	{
		public SGSlotGameInfo SlotInfo { get; private set; }

		public static SGSlotGameLoadRequest CreateInstance(SGSlotGameInfo info)
		{
			var request = ScriptableObject.CreateInstance<SGSlotGameLoadRequest>();
			request.SlotInfo = info;
			return request;
		}
	}
}
