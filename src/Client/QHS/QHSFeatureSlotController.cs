/*
 * Drives a promo tile for the first entry of the feature-slot list. It loads that game's
 * machine-track asset into a panel, shows a jackpot panel when the game's jackpot is active, and
 * starts the slot when Play is clicked. The Play button is disabled while the slot loads. Cancel
 * and complete listeners are added on click and removed by whichever event arrives, re-enabling
 * the button.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
    public class QHSFeatureSlotController : QHSViewController
    {
		public const string LOG_TAG = "PromoSlot - ";
		/// <summary>
		/// Asset name prefix, e.g. game id 12 gives "MachineTrackItem_12".
		/// </summary>
		private const string SlotImageItem = "MachineTrackItem_";

		[SerializeField]
		private GameObject SlotImagePanel;
		[SerializeField]
		private QHSJackpotItemController jackpotPnael;
		[SerializeField]
		private Button playButton;
		[SerializeField]
		private QHSLobbyController lobbyController;

		protected override void Awake()
		{
			base.Awake();
			// Only loads the image when the object is already active at Awake.
			if (gameObject.active)
				DoLoadSlotItem();
			playButton.interactable = true;
		}

		public void OnDestroy()
		{
			Remove<QHSSlotGameService.LoadingSlotCanceledEvent>(SlotLoadCancled);
			Remove<QHSSlotGameService.LoadingSlotCompletedEvent>(SlotLoadCompleted);
		}

        public void Start()
        {
			// Every method reads featureSlotsList[0], so an empty list throws.
			int gameId = Client.SlotsService.FeatureSlotsListFeatureData.featureSlotsList[0].UnlockGameID;
            if (Client.SlotsService.IsJackpotActiveForGame(gameId))
            {
				jackpotPnael.gameObject.SetActive (true);
				jackpotPnael.StartJackpotPayout (Client.SlotsService.FeatureSlotsListFeatureData.featureSlotsList[0].UnlockGameID);
			}
		}

		public void DoLoadSlotItem()
		{
			QHSAssetLoadRequest loadRequest = new QHSAssetLoadRequest();
			// The instantiated track is parented without keeping world position, so it takes the
			// panel's layout.
			loadRequest.AddItem(string.Format("{0}{1}", SlotImageItem, Client.SlotsService.FeatureSlotsListFeatureData.featureSlotsList[0].UnlockGameID), true, true, 1).OnInstantiated.AddListener((machineTrack, num) => {
				machineTrack.transform.SetParent(SlotImagePanel.transform, false);
			});
			Broadcast(loadRequest);
			// Logs a load failure to the monitor and to the local log.
			loadRequest.OnException.AddListener((a) => {
				Client.Monitor.LogHandledException(loadRequest.Exception);
				LogException(loadRequest.Exception);
			});
		}

		public void OnPlayGameClicked()
		{
			// Subscribing before the slot starts means the load result cannot be missed.
			Add<QHSSlotGameService.LoadingSlotCanceledEvent>(SlotLoadCancled, uint.MaxValue);
			Add<QHSSlotGameService.LoadingSlotCompletedEvent>(SlotLoadCompleted, uint.MaxValue);
			playButton.interactable = false;
			int gamaID = Client.SlotsService.FeatureSlotsListFeatureData.featureSlotsList[0].UnlockGameID;
			Client.Analytics.ReportEvent(new RENNOTIA.Client.QHS.QHSPreviewSlotPlayUpsightEvent(Client.SlotsService.Slots[Client.SlotsService.FeatureSlotsListFeatureData.featureSlotsList[0].UnlockGameID].Name, true));
			// The coroutine runs on the slots service, so it goes on independently of this tile.
			Client.SlotsService.StartCoroutine(Client.SlotsService.StartSlot(gamaID, false));
		}

		/// <summary>
		/// Removes both handlers so that only one of them reacts to each click.
		/// </summary>
		private void SlotLoadCancled(QHSSlotGameService.LoadingSlotCanceledEvent evt)
		{
			Remove<QHSSlotGameService.LoadingSlotCanceledEvent>(SlotLoadCancled);
			Remove<QHSSlotGameService.LoadingSlotCompletedEvent>(SlotLoadCompleted);
			playButton.interactable = true;
		}

		private void SlotLoadCompleted(QHSSlotGameService.LoadingSlotCompletedEvent evt)
		{
			Remove<QHSSlotGameService.LoadingSlotCanceledEvent>(SlotLoadCancled);
			Remove<QHSSlotGameService.LoadingSlotCompletedEvent>(SlotLoadCompleted);
			playButton.interactable = true;
		}
    }
}
