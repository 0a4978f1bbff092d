using Newtonsoft.Json;
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Base of the slot game service: the slot interface and the slot asset version.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public abstract class SGSlotGameService : SGMonoBehaviourService, ISGSlotGameService
	{
		[JsonProperty("slot_asset_version")]
		private string m_slotAssetVersion;

		public ISGSlotGameInterface Interface { get; protected set; }

		/// <summary>
		/// The interface outlives every slot: the client adds its listeners once, before a game is loaded.
		/// </summary>
		protected override void Awake()
		{
			base.Awake();
			Interface = gameObject.AddComponent<SGSlotGameController<SlotGame>>();
		}

		public string SlotAssetVersion
		{
			get { return m_slotAssetVersion; }
			protected set { m_slotAssetVersion = value; }
		}

		/// <summary>
		/// True while a slot is loaded into the interface.
		/// </summary>
		public bool IsPlayingSlot
		{
			get { return Interface != null && Interface.IsLoaded; }
		}
	}
}
