/*
 * Runs the invite-friends panel: each time it is enabled it opens through the animator, subscribes
 * to social-zone and toggle events, and fills pooled rows with invitable friends, all preselected.
 * Rows come from the fixed m_Friends pool by index. AllFriends tracks the rows on show, and
 * SelectedFriends holds the players to invite, capped at ItemsToPrefatch. Row toggles reach
 * OnToggle as broadcast events, and the cap is enforced there. Inviting hands SelectedFriends to
 * the social service; a success event starts the close animation, and when that ends the handlers
 * are removed, leave analytics are reported and the panel is disabled.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Assets.Sources.SG.Client.QHS.Services.Events;
using static RENNOTIA.Client.QHS.Analytics;

namespace RENNOTIA.Client.QHS
{
	public class QHSFacebookInvite : QHSViewController 
	{
		public const string AssetName = "InviteFBFriends";
		public Transform ScrollingPanel;
		public GameObject FriendPrefab;
		public Text SearchText;
		public QHSToastController ToastMessage;
		public ScrollRect ScrollRect;

		/// <summary>
		/// Rows currently filled; rebuilt on every refill or search.
		/// </summary>
		List<QHSFriendInviteItem> AllFriends;
		/// <summary>
		/// Players to invite; may hold players whose rows a search has hidden.
		/// </summary>
		List<QHSBasePlayerInfoData> SelectedFriends;
		/// <summary>
		/// Its active state doubles as the "all selected" flag.
		/// </summary>
		public Image AllFriendSelected;
		/// <summary>
		/// Decides which leave event DoOnClose reports.
		/// </summary>
		private bool IsInvitesSent = false;

		[SerializeField]
		private Animator InviteFriendsAnimator;

		/// <summary>
		/// RefillListOfFriends indexes this pool by position, so it needs at least ItemsToPrefatch
		/// rows.
		/// </summary>
		[SerializeField]
		private List<QHSFriendInviteItem> m_Friends;

		/// <summary>
		/// Re-running the setup on every enable starts with fresh lists, so the previous opening's
		/// selection is dropped.
		/// </summary>
		private void OnEnable()
		{
			ActivateInviteFB();
		}

		/// <summary>
		/// Turn on the Invite Friends 
		/// </summary>
		public void ActivateInviteFB() 
		{
			InviteFriendsAnimator.SetBool("Open", true);
			InitInviteFriendsZone ();
		}

		/// <summary>
		/// Inits zone Invite Friends.
		/// </summary>
		private void InitInviteFriendsZone()
		{			
			AllFriends = new List<QHSFriendInviteItem>();
			SelectedFriends = new List<QHSBasePlayerInfoData>();

			Client.Analytics.ReportEvent(new QHSInviteImpressionUpsightEvent(false));			

			// Subscribed on each enable and removed in DoOnClose.
			Add<QHSSocialZoneOnSuccessEvent>(SocialZoneOnSuccessEvent, uint.MaxValue);
			Add<QHSSocialZoneOnFailEvent>(SocialZoneOnFailEvent, uint.MaxValue);

			Add<QHSInviteFriendEvent>(OnToggle, uint.MaxValue);

			// Takes the smaller of the list size and ItemsToPrefatch, e.g. 30 friends with a cap
			// of 25 gives 25 and 10 friends gives 10, so GetRange stays in bounds.
			int num = Client.SocialService.InvitableFriendList.Count > Client.SocialService.ItemsToPrefatch ? Client.SocialService.ItemsToPrefatch : Client.SocialService.InvitableFriendList.Count;
			RefillListOfFriends(Client.SocialService.InvitableFriendList.GetRange(0, num), true);			           
		}

		protected void DoOnClose()
		{
			Remove<QHSSocialZoneOnSuccessEvent>(SocialZoneOnSuccessEvent);
			Remove<QHSSocialZoneOnFailEvent>(SocialZoneOnFailEvent);

			Remove<QHSInviteFriendEvent>(OnToggle);
			// Reports the selection size and the all-selected flag only after a successful invite;
			// otherwise it reports 0 and false.
			if(IsInvitesSent)
				Client.Analytics.ReportEvent(new QHSInviteLeaveUpsightEvent(SelectedFriends.Count,AllFriendSelected.IsActive()));
			else
				Client.Analytics.ReportEvent(new QHSInviteLeaveUpsightEvent(0,false));
		}

		/// <summary>
		/// Hides every row and rebuilds them from friends whose first name contains the text
		/// case-insensitively, up to ItemsToPrefatch matches. An empty text matches every name. The
		/// selection is left alone, so the refill re-ticks rows whose players are selected.
		/// </summary>
		public void OnChangeSearchText(string name)
		{
			DeactivateAllFriends ();
			AllFriends.Clear();
			int num = 0;
			List<QHSBasePlayerInfoData> resultList = new List<QHSBasePlayerInfoData>();

			foreach (QHSBasePlayerInfoData friend in Client.SocialService.InvitableFriendList)
			{
				if (friend.FirstName.ToLower().Contains(name.ToLower()) && num < Client.SocialService.ItemsToPrefatch) 
				{
					num++;
					resultList.Add(friend);
				}
			}
			RefillListOfFriends(resultList, false);
		}

		/// <summary>
		/// Erase all friend items
		/// </summary>
		private void EraseListOfFriends()
		{
			foreach (QHSFriendInviteItem fr in AllFriends) 
			{
				Destroy(fr.gameObject);
			}

			AllFriends.Clear();
		}

		/// <summary>
		/// Erase all friend items
		/// </summary>
		private void EraseListOfFriends(List<QHSFriendInviteItem> friendsToErase)
		{
			foreach (QHSFriendInviteItem fr in friendsToErase) 
			{
				Destroy(fr.gameObject);
				AllFriends.Remove(fr);
			}
		}

		/// <summary>
		/// refill list of friends items by entity values
		/// </summary>
		/// <param name="friendsToFill">Friends to fill.</param>
		/// <param name="autoContainInSelected">If set to <c>true</c> auto contain new inited items in "SelectedFriends" array.</param>
		private void RefillListOfFriends(List<QHSBasePlayerInfoData> friendsToFill, bool autoContainInSelected = false)
		{
			// Row i shows friend i and is reparented under ScrollingPanel without keeping world
			// position.
			for (int i = 0; i < friendsToFill.Count; i++)
             {
                 QHSFriendInviteItem controller = m_Friends[i];
                 QHSBasePlayerInfoData user = friendsToFill[i];

                 controller.gameObject.SetActive(true);
                 controller.SetData(user);

                 // Add the view controller to the heirarchy
                 controller.transform.SetParent(ScrollingPanel, false);

                 AllFriends.Add(controller);
                // Adding before setting isOn makes every auto-selected row start ticked.
                if (autoContainInSelected) SelectedFriends.Add (user);

                 controller.playerToggle.isOn = SelectedFriends.Contains(user);
				} 
		}
        
        /// <summary>
        /// select all toggle changed
        /// </summary>
        public void SelectAllToggleChanged()
        {
            // Flips the indicator; switching it off first swaps in an empty selection, then each
            // row's toggle is set to match. The early return stops ticking rows once the selection
            // reaches ItemsToPrefatch.
            AllFriendSelected.gameObject.SetActive(!AllFriendSelected.IsActive());
            if (!AllFriendSelected.IsActive())
                SelectedFriends = new List<QHSBasePlayerInfoData>();
            foreach (QHSFriendInviteItem fr in AllFriends)
            {
                if (SelectedFriends.Count == Client.SocialService.ItemsToPrefatch)
                    return;
                fr.playerToggle.isOn = AllFriendSelected.IsActive();
            }			
        }
        
        /// <summary>
        /// Raises the toggle event.
        /// </summary>
        /// <param name="inviteFriendEvent">Invite friend event.</param>
        public void OnToggle(QHSInviteFriendEvent inviteFriendEvent)
        {			
            if (inviteFriendEvent.Friend.playerToggle.isOn)
            {					
                // A refill ticks the friends already selected: nothing to add.
                if (SelectedFriends.Contains(inviteFriendEvent.Friend.SocialUserInfoData as QHSBasePlayerInfoData))
                    return;
                // Under the cap the player is added, and reaching the cap, e.g. 25 of 25, turns
                // the all-selected indicator on. Over the cap the row is unticked, a toast shows,
                // and a failed event makes that row flash its warning.
                if (SelectedFriends.Count < Client.SocialService.ItemsToPrefatch)
                {
					SelectedFriends.Add (inviteFriendEvent.Friend.SocialUserInfoData as QHSBasePlayerInfoData);
                    if (SelectedFriends.Count == Client.SocialService.ItemsToPrefatch)
                    {
                        AllFriendSelected.gameObject.SetActive(true);
                    }
                }
                else
                {						
                    ToastMessage.ShowToast(); 
                    inviteFriendEvent.Friend.playerToggle.isOn = false;
					Broadcast(new QHSInviteFriendFaildEvent(inviteFriendEvent.Friend.SocialUserInfoData as QHSBasePlayerInfoData));
                }
            }
            else
            {
				// Unticking a selected player also clears the all-selected indicator.
				if (SelectedFriends.Contains(inviteFriendEvent.Friend.SocialUserInfoData as QHSBasePlayerInfoData))
                {
					SelectedFriends.Remove(inviteFriendEvent.Friend.SocialUserInfoData as QHSBasePlayerInfoData);
                    AllFriendSelected.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Invite friends clicked
        /// </summary>
        public void onInviteFriendsClicked()
        {
			// The outcome comes back as social-zone success or fail events.
			Client.SocialService.InviteFriends(SocialSource.InviteButton, true, SelectedFriends);
		}

		/// <summary>
		/// SocialZone On Failed Event.
		/// </summary>
		/// <param name="onFailEvent">On fail event.</param>
		private void SocialZoneOnFailEvent(Assets.Sources.SG.Client.QHS.Services.Events.QHSSocialZoneOnFailEvent onFailEvent)
		{
			// Failures from other social zones are ignored.
			if (onFailEvent.SocialZoneType == QHSSocialService.SocialZoneTypeEnum.InvitableFriend)
			{
				Client.Monitor.LogError(string.Format("SocialZoneOnFailEvent  onFailEvent.SocialZoneType: {0}", QHSSocialService.SocialZoneTypeEnum.InvitableFriend));
			}
		}
		
		/// <summary>
		/// SocialZoneOnSuccessEvent.
		/// </summary>
		/// <param name="onSuccessEvent">On success event.</param>
		private void SocialZoneOnSuccessEvent(QHSSocialZoneOnSuccessEvent onSuccessEvent)
		{
			// Check response code
			if (onSuccessEvent.SocialZoneType == QHSSocialService.SocialZoneTypeEnum.InvitableFriend)
			{
                // Only an InvitableFriend success counts as sent and closes the panel.
                IsInvitesSent = true;
                InviteFriendsAnimator.SetBool("Close", true);
			}
		}

        /// <summary>
        /// Clickes the close button.
        /// </summary>
        public void OnDoClose()
        {
            InviteFriendsAnimator.SetBool("Close", true);
        }

        /// <summary>
        /// Flags are reset first so the next opening animates from a clean state; DoOnClose then
        /// unsubscribes, and disabling the object lets OnEnable set everything up again next time.
        /// </summary>
        public void OnCloseAnimationFinished()
        {
			ResetAnimationFlags();
            DoOnClose();
            gameObject.SetActive(false);
			DeactivateAllFriends();
        }
		
		/// <summary>
		/// Deactivate all friends
		/// </summary>
		private void DeactivateAllFriends()
		{
			foreach (var friend in m_Friends)
            {
				friend.gameObject.SetActive (false);
            }
		}

		/// <summary>
		/// Resets the animation flags.
		/// </summary>
		private void ResetAnimationFlags()
		{
			InviteFriendsAnimator.SetBool("Close", false);
			InviteFriendsAnimator.SetBool("Open", false);
		}
	}
}
