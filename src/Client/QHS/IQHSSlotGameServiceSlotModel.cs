/*
 * Per-slot model in which id, name, the asset names and the SGSlotGameInfo are read-only, and only
 * SlotData can be reassigned.
 */
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client.QHS
{
	public interface IQHSSlotGameServiceSlotModel
	{
		int Id { get; }
		string TrackAssetName { get; }
		string LoaderAssetName { get; }
		string SlotBarsAssetName { get; }
		string Name { get; }
		string AssetName { get; }
		string UnlockSlotAssetName { get; }
		SGSlotGameInfo SlotInfo { get; }

		QHSSlotData SlotData { get; set; }
	}
}
