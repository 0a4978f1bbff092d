/*
 * Slot game service contract exposing the active slot interface, the slot asset version string and
 * whether a slot is currently being played.
 */
using System;
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client
{
	public interface ISGSlotGameService : IDisposable, ISGLogging, ISGMonoBehaviourService
	{
		ISGSlotGameInterface Interface { get; }
		string SlotAssetVersion { get; }
		bool IsPlayingSlot { get; }
	}
}
