/*
 * Social zone panel with four rows of friends: collect gifts, send gifts, invitable friends and
 * ask for help. Each row is a QHSSocialZoneItemController picked by a fixed index into the
 * serialized row list, so that list must hold the rows in that order. Enabling fills the rows from
 * the social service lists within the config switches, sends an impression event with a fresh id,
 * and shows the "no pending" text when no row is visible. After the Close animation flag is set,
 * OnCloseAnimationFinished reports what each row sent under the same id, tears the rows down and
 * hides the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
    public class QHSSocialZoneController : QHSViewController
    {
        public const string AssetName = "SocialZoneScreen";
        public const string AmountReplace = "<Amount>";
        public const string CollectGiftAmoutTextOnZero = "You have received max gifts for today";
        private const int CollectGiftsRowNumber = 0;
        private const int SendGiftsRowNumber = 1;
        private const int InvitableFriendsRowNumber = 2;
        private const int AskForHelpRowNumber = 3;

        public delegate void OnSotialZoneScreenClosed();

        [SerializeField]
        string CollectGiftAmountTaggedFormat = "Empty";

        protected List<QHSSocialZoneItemController> RowSocialZoneItemControllers
        {
            get { return _mRowSocialZoneItemControllers; }
            set { _mRowSocialZoneItemControllers = value; }
        }

        private Guid impressionId;

        [SerializeField] private List<QHSSocialZoneItemController> _mRowSocialZoneItemControllers;
        [SerializeField] private Text NoPendingRequestsText;
        [SerializeField] private Animator SocialZoneAnimator;
        [SerializeField] private Text CollectGiftAmoutText;
        [SerializeField] private Button m_actionButton;
        public Button ActionButton { get { return m_actionButton; } }

        void OnEnable()
        {
            ActivateSocialFB();
        }

        public void ActivateSocialFB()
        {
            // The Open flag set here and the Close flag set by OnDoClose are both cleared once
            // closing finishes, so the next enable can open the panel again.
            SocialZoneAnimator.SetBool("Open", true);
            InitSocialZone();
        }

        private void InitSocialZone()
        {
            // The inspector format is restored first because a previous opening replaced its
            // <Amount> tag with a number.
            initNameTags();
            // Rows broadcast a close event when torn down, and this listener keeps the empty-state
            // text in step.
            Add<QHSSocialZoneItemCloseEvent>(UpdateRowHolderState, uint.MaxValue);
            // The same id goes into the leave event, pairing the two reports.
            impressionId = Guid.NewGuid();
            Client.Analytics.ReportEvent(new QHSSocialZoneImpressionEvent(Client.SocialService.CollectGiftsList.Count, 0, 0, impressionId));
            UpdateScreen();
            // The counter text needs both the feature data and the config switch; otherwise it is
            // hidden.
            if (Client.SocialService.SocialZoneFeatureData.CollectGiftData != null && Client.AppData.ConfigData.SocialZone.collectGiftsEnable == true)
            {
                if (Client.SocialService.SocialZoneFeatureData.CollectGiftData.GiftsAvailable > 0)
                {
                    // For example, with 3 gifts available, "<Amount>" in the restored format
                    // becomes "3".
                    CollectGiftAmoutText.text = CollectGiftAmoutText.text.Replace(AmountReplace, Client.SocialService.SocialZoneFeatureData.CollectGiftData.GiftsAvailable.ToString());
                }
                else
                {
                    CollectGiftAmoutText.text = CollectGiftAmoutTextOnZero;
                }
                CollectGiftAmoutText.gameObject.SetActive(true);
            }
            else
            {
                CollectGiftAmoutText.gameObject.SetActive(false);
            }
            UpdateRowHolderState();
        }

        private void initNameTags()
        {
            CollectGiftAmoutText.text = CollectGiftAmountTaggedFormat;
        }

        public void OnDoClose()
        {
            SocialZoneAnimator.SetBool("Close", true);

        }

        public void OnCloseAnimationFinished()
        {
            ResetAnimationFlags();
            // The listener is removed before the rows are torn down, so their close broadcasts do
            // not rerun UpdateRowHolderState during closing.
            Remove<QHSSocialZoneItemCloseEvent>(UpdateRowHolderState);
            // EventSent tells, for each row, whether that row received a success event of its own
            // type.
            Client.Analytics.ReportEvent(new QHSSocialZoneLeaveEvent(Client.SocialService.CollectGiftsList.Count, 0, RowSocialZoneItemControllers[SendGiftsRowNumber].EventSent, RowSocialZoneItemControllers[CollectGiftsRowNumber].EventSent, RowSocialZoneItemControllers[InvitableFriendsRowNumber].EventSent, RowSocialZoneItemControllers[AskForHelpRowNumber].EventSent, false, impressionId));
            foreach (QHSSocialZoneItemController RowSocialZoneItemController in RowSocialZoneItemControllers)
            {
                // Only active rows are torn down; rows hidden for lack of data are left alone.
                if (RowSocialZoneItemController.gameObject.activeInHierarchy)
                    RowSocialZoneItemController.Destroy();
            }
            gameObject.SetActive(false);
        }

        private void ResetAnimationFlags()
        {
            SocialZoneAnimator.SetBool("Close", false);
            SocialZoneAnimator.SetBool("Open", false);
        }

        protected virtual void UpdateScreen()
        {
            UpdateCollectGiftRow();

            UpdateSendGiftRow();

            UpdateInvitableFriendsRow();

            AskForHelpRow();

            ActionButton.interactable = true;
        }

        private void UpdateCollectGiftRow()
        {
            if (Client.AppData.ConfigData.SocialZone.collectGiftsEnable && Client.SocialService.CollectGiftsList.Count > 0)
            {
                int amountOfGifts = Client.SocialService.CollectGiftsList.Count;
                // The whole list is passed; when it exceeds the row's slots, the row shows a "+N"
                // counter in its last slot.
                RowSocialZoneItemControllers[CollectGiftsRowNumber].InitItemsRow(Client.SocialService.CollectGiftsList.GetRange(0,amountOfGifts), QHSSocialService.SocialZoneTypeEnum.CollectGifts);
            }
            else
            {
                RowSocialZoneItemControllers[CollectGiftsRowNumber].gameObject.SetActive(false);
            }
        }

        private void UpdateSendGiftRow()
        {
            // Friends who asked for help come first, then gift recipients fill the rest, skipping
            // anyone whose Facebook id is already shown.
            if (Client.AppData.ConfigData.SocialZone.sendGiftsEnable && (Client.SocialService.SendGiftsList.Count + Client.SocialService.RequestedHelpFriendList.Count) > 0)
            {
                int amountInRow = 0;
                List<QHSBasePlayerInfoData> shownData = new List<QHSBasePlayerInfoData>();
				var requestedFriendList = Client.SocialService.RequestedHelpFriendList;

				for (int i = 0; i < requestedFriendList.Count; ++i)
				{
					var playerData = requestedFriendList[i];
					// For example, with 5 slots and 6 distinct help requests, 4 are taken and the
					// loop breaks at the fifth. The gift list can then add one more distinct
					// friend, reaching 5.
					if (amountInRow < RowSocialZoneItemControllers[SendGiftsRowNumber].SocialUsersList.Count - 1) // One row needs to be reserved for extra person
					{
						bool userExists = false;
						foreach (var item in shownData)
						{
							// A duplicate is skipped without using a slot.
							if (item.FacebookId == playerData.FacebookId)
								userExists = true;
						}
						if (!userExists)
						{
							shownData.Add(playerData);
							amountInRow++;
						}
					}
					else 
						break;
				}
				var sendGiftsList = Client.SocialService.SendGiftsList;
				for (int i = 0; i < sendGiftsList.Count; ++i)
				{
					var playerData = sendGiftsList[i];
					if (amountInRow < RowSocialZoneItemControllers[SendGiftsRowNumber].SocialUsersList.Count)
					{
						bool userExists = false;
						foreach (var item in shownData)
						{
							if (item.FacebookId == playerData.FacebookId)
								userExists = true;
						}
						if (!userExists)
						{
							shownData.Add(playerData);
							amountInRow++;
						}
					}
					else 
						break;
				}
                // Stored for the send-gifts button, which sends to exactly these shown friends.
                Client.SocialService.ShownFriendsGiftList = shownData;

                // shownData never exceeds the slot count, so this row never shows a "+N" counter.
                RowSocialZoneItemControllers[SendGiftsRowNumber].InitItemsRow(shownData, QHSSocialService.SocialZoneTypeEnum.SendGifts);
            }
            else
            {
                RowSocialZoneItemControllers[SendGiftsRowNumber].gameObject.SetActive(false);
            }
        }

        private void AskForHelpRow()
        {
            if (Client.AppData.ConfigData.SocialZone.askForHelpEnable && Client.SocialService.AskForHelpFriendList.Count > 0)
            {
                // Capped at the row's slot count; for example, 9 friends with 5 slots passes the
                // first 5.
                int amountOfAskingForHelp = Client.SocialService.AskForHelpFriendList.Count > RowSocialZoneItemControllers[AskForHelpRowNumber].SocialUsersList.Count
                    ? RowSocialZoneItemControllers[AskForHelpRowNumber].SocialUsersList.Count
                    : Client.SocialService.AskForHelpFriendList.Count;

                RowSocialZoneItemControllers[AskForHelpRowNumber].InitItemsRow(Client.SocialService.AskForHelpFriendList.GetRange(0, amountOfAskingForHelp), QHSSocialService.SocialZoneTypeEnum.AskForHelp);
            }
            else
            {
                RowSocialZoneItemControllers[AskForHelpRowNumber].gameObject.SetActive(false);
            }
        }

        private void UpdateInvitableFriendsRow()
        {
            if (Client.AppData.ConfigData.SocialZone.inviteFriendsEnable && Client.SocialService.InvitableFriendList.Count > 0)
            {
                // Same cap as the ask-for-help row.
                int amountOfInvitableFriends = Client.SocialService.InvitableFriendList.Count > RowSocialZoneItemControllers[InvitableFriendsRowNumber].SocialUsersList.Count
                    ? RowSocialZoneItemControllers[InvitableFriendsRowNumber].SocialUsersList.Count
                    : Client.SocialService.InvitableFriendList.Count;

                RowSocialZoneItemControllers[InvitableFriendsRowNumber].InitItemsRow(Client.SocialService.InvitableFriendList.GetRange(0, amountOfInvitableFriends), QHSSocialService.SocialZoneTypeEnum.InvitableFriend);
            }
            else
            {
                RowSocialZoneItemControllers[InvitableFriendsRowNumber].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// The null default lets this run both directly and as the close-event handler; a null
        /// entry in the row list counts as not visible.
        /// </summary>
        private void UpdateRowHolderState(QHSSocialZoneItemCloseEvent socialZoneItemCloseEvent = null)
        {
            bool noneVisible = true;
            foreach (QHSSocialZoneItemController QHSSocialZoneItemController in RowSocialZoneItemControllers)
            {
                if (QHSSocialZoneItemController != null && QHSSocialZoneItemController.gameObject.activeInHierarchy)
                {
                    noneVisible = false;
                }
            }
            NoPendingRequestsText.gameObject.SetActive(noneVisible);
        }
    }
}
