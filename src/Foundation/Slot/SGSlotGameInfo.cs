namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// One playable slot: its server id, its prefab and the bundle that holds it.
	/// </summary>
	public class SGSlotGameInfo
	{
		public int ID { get; set; }

		/// <summary>
		/// Path of the game's prefab, e.g. "Slots/RebelWild/RebelWild"; the last part is the asset name.
		/// </summary>
		public string SlotPrefabResourcesPath { get; set; }

		public string BundleName { get; set; }

		/// <summary>
		/// True once the game's bundle is on the device.
		/// </summary>
		public bool IsCached { get; set; }
	}
}
