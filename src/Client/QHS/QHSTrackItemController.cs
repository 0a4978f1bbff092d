/*
 * Controls one slot tile in the lobby track, identified by slotID. It reads that slot's data from
 * the slots service. It maps the slot's status to the open, locked or coming-soon look and shows a
 * jackpot panel when the game has an active jackpot. Unlock events and login responses refresh the
 * tile, and a click reports analytics and starts the slot.
 */
using RENNOTIA.Client.QHS.Services;
using UnityEngine;
using UnityEngine.UI;
using RENNOTIA.Client.QHS.Events;

namespace RENNOTIA.Client.QHS
{
    public class QHSTrackItemController : QHSViewController
    {
        /// <summary>
        /// Index into Client.SlotsService.Slots, used both to load the tile's data and to start the
        /// slot on click.
        /// </summary>
        public int slotID;
        [SerializeField]
        public GameObject jackpotPanel;
        [SerializeField]
        private Button thisButton;
        [SerializeField]
        private GameObject slotHead;
        [SerializeField]
        private GameObject lockImage;
        [SerializeField]
        private Text levelLock;
        [SerializeField]
        private GameObject comingSoon;
        [SerializeField]
        private GameObject featuredLabel;

        public const string SlotImage = "TrackItem_";
        public enum SlotItemState
        {
            Locked,
            ComingSoon,
            Open
        }

        private QHSTrackItemController.SlotItemState curentSlotItemState;
        private QHSSlotData SlotData { get; set; }

        protected override void Awake()
        {
            base.Awake();

            Add<QHSUnlockSlotsEvent>(OnUnlockedEventRecevied);
            // A login response re-reads this slot's data, so the tile's status follows the fresh
            // login.
            Add<QHSLoginResponse>(OnLoginSetSlotsStatus, 1);

            GetData(slotID);

            if(featuredLabel != null)
            {
                // Here the label follows the config flag both ways; GetData only ever turns it on.
                featuredLabel.SetActive(Client.AppData.ConfigData.ClientConfig.beatItFeatured);
            }
        }

        public void GetData(int slotID)
        {
            SlotData = Client.SlotsService.Slots[slotID].SlotData;
            UpdateData(SlotData);
            CheckJackpotState();
            if (featuredLabel != null && Client.AppData.ConfigData.ClientConfig.beatItFeatured)
            {
                featuredLabel.SetActive(true);
            }
        }

        public void UpdateData(QHSSlotData slot)
        {
            SlotData = slot;

            // A status outside the three handled ones hides the whole tile.
            switch (SlotData.Status)
            {
                case SlotStatus.Open:
                    ChangeState(QHSTrackItemController.SlotItemState.Open);
                    break;
                case SlotStatus.Locked:
                    ChangeState(QHSTrackItemController.SlotItemState.Locked);
                    break;
                case SlotStatus.ComingSoon:
                    ChangeState(QHSTrackItemController.SlotItemState.ComingSoon);
                    break;
                default:
                    this.gameObject.SetActive(false);
                    break;
            }
        }

        void ChangeState(SlotItemState newState)
        {
            curentSlotItemState = newState;
            switch (newState)
            {
                case SlotItemState.Open:
                    thisButton.interactable = true;
                    lockImage.SetActive(false);
                    comingSoon.SetActive(false);
                    break;

                case SlotItemState.Locked:
                    thisButton.interactable = false;
                    lockImage.SetActive(true);
                    // A slot with MinRank 10 shows "Level 10".
                    levelLock.text = $"{"Level"} {SlotData.MinRank}";
                    comingSoon.SetActive(false);
                    break;

                case SlotItemState.ComingSoon:
                    thisButton.interactable = false;
                    lockImage.SetActive(false);
                    comingSoon.SetActive(true);
                    break;
                default:
                    this.gameObject.SetActive(false);
                    break;
            }
        }

        void OnLoginSetSlotsStatus(QHSLoginResponse response)
        {
            GetData(slotID);
        }
        /// <summary>
        /// Opens the tile when its id appears in the unlocked list. SlotData.Status is left
        /// unchanged, so a later GetData uses whatever the service then holds.
        /// </summary>
        void OnUnlockedEventRecevied(QHSUnlockSlotsEvent evt)
        {
            foreach (var i in evt.SupportedUnlockedSlots)
            {
                if (SlotData.Id == i)
                {
                    ChangeState(QHSTrackItemController.SlotItemState.Open);
                }
            }
        }

        public void HandleOnClickSlot()
        {
            Client.Analytics.ReportEvent(new QHSSlotIconSelectedUpSightEvent(Client.SlotsService.Slots[slotID].SlotData.SlotAsset));
            Client.SlotsService.StartCoroutine(Client.SlotsService.StartSlot(slotID,false));
        }
        

        /// <summary>
        /// The jackpot panel is only ever shown here, never hidden. The slot head is hidden while
        /// the jackpot is active.
        /// </summary>
        void CheckJackpotState()
        {
            if (Client.SlotsService.IsJackpotActiveForGame(SlotData.Id))
            {
                jackpotPanel.SetActive(true);
                SlotImageHeadShow(false);
                QHSJackpotItemController item=jackpotPanel.GetComponentInChildren<QHSJackpotItemController>();
                if (item != null)
                {
                    item.StartJackpotPayout(SlotData.Id);
                }
            }
        }

        void SlotImageHeadShow(bool condition)
        {
            slotHead.SetActive(condition);
        }

        /// <summary>
        /// Removes both subscriptions made in Awake.
        /// </summary>
        public void OnDestroy()
        {
            Remove<QHSUnlockSlotsEvent>(OnUnlockedEventRecevied);
            Remove<QHSLoginResponse>(OnLoginSetSlotsStatus);
        }
    }
}
