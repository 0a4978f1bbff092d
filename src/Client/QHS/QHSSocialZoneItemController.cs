/*
 * One social zone row: avatar slots for a list of players, a title built from tagged text, and an
 * action for its row type. InitItemsRow shows the row, stores the players and type, and fills the
 * slots through UpdateList. UpdateList counts the shown users and then calls SetTitle. The row
 * also subscribes to success and fail events. A success event matching the row's type marks
 * EventSent and plays the Close animation. Destroy unsubscribes, hides the row and broadcasts a
 * close event to the parent panel.
 */
using System.Collections.Generic;
using Assets.Sources.SG.Client.QHS.Services.Events;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
    public class QHSSocialZoneItemController : QHSViewController
    {
        public const string AssetName = "SocialZoneItem";

        public const string CollectGiftsSingle = "<Name> sent you coins";
        public const string SendGiftsSingle = "<Name> has asked you for coins";
        public const string InvitableFriendsSingle = "Invite <Name>";
        public const string AskForHelpSingle = "Ask <Name> for coins";

        public const string CountReplace = "<Count>";
        public const string NameReplace = "<Name>";
        public const string AmountReplace = "<Amount>";

        [SerializeField]
        string TitleTaggedFormat = "Empty";

        [SerializeField] private Button ActionButton;
        [SerializeField] private Text CollectAmount;
        [SerializeField] private Animator SocialZoneItemAnimator;
        [SerializeField] private Text Title;


        public List<QHSPlayerImageViewController> SocialUsersList;

        private QHSSocialService.SocialZoneTypeEnum SocialZoneType;
        private List<QHSBasePlayerInfoData> BasePlayerInfoData;
        private int AmountOfSocialUsers;

        /// <summary>
        /// Set on a matching success event and read by the parent panel's leave report.
        /// </summary>
        public bool EventSent { get; private set; }

        public void InitItemsRow(List<QHSBasePlayerInfoData> basePlayerInfoData, QHSSocialService.SocialZoneTypeEnum socialZoneTypeEnum)
        {
            gameObject.SetActive(true);
            initNameTags();
            SocialZoneItemAnimator.SetBool("Open", true);
            BasePlayerInfoData = basePlayerInfoData;
            // The counter must restart before UpdateList, which increments it for each filled
            // slot.
            AmountOfSocialUsers = 0;
            SocialZoneType = socialZoneTypeEnum;
            UpdateList();
            Add<QHSSocialZoneOnSuccessEvent>(SocialZoneOnSuccessEvent, uint.MaxValue);
            Add<QHSSocialZoneOnFailEvent>(SocialZoneOnFailEvent, uint.MaxValue);
        }

        private void initNameTags()
        {
            Title.text = TitleTaggedFormat;
        }

        public void UpdateList()
        {
            // An empty list hides the row, though the loop still runs and hides every slot.
            if (BasePlayerInfoData.Count == 0)
            {
                gameObject.SetActive(false);
            }
            for (int i = 0; i < SocialUsersList.Count; ++i)
            {
                // For example, 5 slots and 8 players: slots 0 to 3 show players and bring the
                // count to 4, then slot 4 shows "+4" (8 minus 4) and the count becomes the full 8.
                if (BasePlayerInfoData.Count > SocialUsersList.Count && i == SocialUsersList.Count - 1)
                {
                    SocialUsersList[i].SetExtraData(BasePlayerInfoData.Count - i);
                    AmountOfSocialUsers = BasePlayerInfoData.Count;
                }
                else if (i < BasePlayerInfoData.Count)
                {
                    SocialUsersList[i].SetData(BasePlayerInfoData[i]);
                    AmountOfSocialUsers++;
                }
                else
                {
                    SocialUsersList[i].gameObject.SetActive(false);
                }
            }
            SetTitle();
        }

        private void SetTitle()
        {
            Title.gameObject.SetActive(true);
            // Exactly one user swaps in a single-user template; otherwise the inspector's tagged
            // format stays.
            switch (SocialZoneType)
            {
                case QHSSocialService.SocialZoneTypeEnum.CollectGifts:
                    if (AmountOfSocialUsers == 1)
                    {
                        Title.text = CollectGiftsSingle;
                    }
                    // For example, a total of 123400 is divided by 100 and shown with group
                    // separators as "1,234".
                    CollectAmount.text = string.Format("{0:#,##0}", Client.SocialService.SocialZoneFeatureData.CollectGiftData.TotalGiftsCreditCollected / 100);
                    break;
                case QHSSocialService.SocialZoneTypeEnum.SendGifts:
                    if (AmountOfSocialUsers == 1)
                    {
                        Title.text = SendGiftsSingle;
                    }
                    break;
                case QHSSocialService.SocialZoneTypeEnum.AskForHelp:
                    if (AmountOfSocialUsers == 1)
                    {
                        Title.text = AskForHelpSingle;
                    }
                    break;
                case QHSSocialService.SocialZoneTypeEnum.InvitableFriend:
                    if (AmountOfSocialUsers == 1)
                    {
                        Title.text = InvitableFriendsSingle;
                    }
                    long inviteRewars = Client.SocialService.SocialZoneFeatureData.InvitesData.invite_reward;
                    // The reward scales with the users shown; for example, 3 users with a reward
                    // of 500 gives "1500".
                    Title.text = Title.text.Replace(AmountReplace, string.Format("{0}", AmountOfSocialUsers * inviteRewars));
                    break;
            }
            if (AmountOfSocialUsers > 1)
            {
                // <Count> stands for the users besides the named one; for example, 4 users gives
                // "3".
                Title.text = Title.text.Replace(CountReplace, string.Format("{0}", AmountOfSocialUsers - 1));
            }
            string name = string.Empty;
            for (int i = 0; i < BasePlayerInfoData.Count; i++)
            {
                if (!string.IsNullOrEmpty(BasePlayerInfoData[i].FirstName))
                {
                    // Only the first word of the first non-empty first name is used.
                    name = BasePlayerInfoData[i].FirstName.Split(' ')[0];
                    break;
                }
            }

            if (name.Length > 10)
            {
                // Names over 10 characters become their first 7 plus an ellipsis; for example,
                // "Christopher" becomes "Christo...".
                name = name.Substring(0, 7) + "...";
            }
            System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();

            // Encoding and decoding as UTF-8 replaces lone surrogates, such as half of a pair cut
            // by Substring, with U+FFFD.
            Title.text = Title.text.Replace(NameReplace, enc.GetString(enc.GetBytes(name)));

        }

        public void onCollectAllButtonClicked()
        {
            Client.SocialService.CollectAll();
        }

        public void onSendGiftsButtonClicked()
        {
            // The parent panel sets this list when it fills the send-gifts row, so gifts go to the
            // friends shown.
            List<QHSBasePlayerInfoData> shownFriendsGiftList = Client.SocialService.ShownFriendsGiftList;
            Client.SocialService.SendGifts(Analytics.SocialSource.SocialRewardsSend, shownFriendsGiftList);
        }

        public void onInviteFriendsClicked()
        {
            // The row's players were taken as this same prefix of the service list, so invites go
            // to the friends shown.
            List<QHSBasePlayerInfoData> invitableFriendList = Client.SocialService.InvitableFriendList.GetRange(0, BasePlayerInfoData.Count);
            Client.SocialService.InviteFriends(Analytics.SocialSource.SocialRewards, false, invitableFriendList);
        }

        public void onAskForHelpFriendsClicked()
        {
            List<QHSBasePlayerInfoData> askForHelpFriendList = Client.SocialService.AskForHelpFriendList.GetRange(0, BasePlayerInfoData.Count);
            Client.SocialService.AskForHelp(askForHelpFriendList);
        }

        public void Destroy()
        {
            Remove<QHSSocialZoneOnSuccessEvent>(SocialZoneOnSuccessEvent);
            Remove<QHSSocialZoneOnFailEvent>(SocialZoneOnFailEvent);
            gameObject.SetActive(false);
            // The parent panel listens for this event to update its empty-state text.
            Broadcast(new QHSSocialZoneItemCloseEvent());
            ResetAnimationFlags();
        }

        private void ResetAnimationFlags()
        {
            SocialZoneItemAnimator.SetBool("Open", false);
            SocialZoneItemAnimator.SetBool("Close", false);
        }

        void SocialZoneOnFailEvent(QHSSocialZoneOnFailEvent onFailEvent)
        {
            // Events carry a row type, and each row reacts only to its own.
            if (onFailEvent.SocialZoneType == SocialZoneType)
                Client.Monitor.LogError(string.Format("SocialZoneOnFailEvent  onFailEvent.SocialZoneType: {0}", onFailEvent.SocialZoneType));
        }

        void SocialZoneOnSuccessEvent(QHSSocialZoneOnSuccessEvent onSuccessEvent)
        {
            if (onSuccessEvent.SocialZoneType == SocialZoneType)
            {
                EventSent = true;
                SocialZoneItemAnimator.SetBool("Close", true);
            }
        }


 
    }
}
