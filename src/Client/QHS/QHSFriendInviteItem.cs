/*
 * Shows one friend row in the invite list with a shortened name and broadcasts an invite event
 * when its toggle changes. When a failed-invite event names the same Facebook id, it flashes a
 * warning graphic for one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using RENNOTIA.Client.QHS;
using System;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
	public class QHSFriendInviteItem : QHSPlayerImageViewController
	{
		public Text playerNameText;
		public Toggle playerToggle;
		public Image unableToClickGFX;

        /// <summary>
        /// Sets the data.
        /// </summary>
        /// <param name="user">User.</param>		
		public void SetData(QHSBasePlayerInfoData user)
		{
            base.SetData(user);

			// Subscribed here and removed in OnDestroy.
			Add<QHSInviteFriendFaildEvent>(OnInviteFriendFaild, uint.MaxValue);

			// A first word over 7 characters is cut to "Alexand..." from "Alexandra Smith" and
			// gets no initial; otherwise the last word's initial is appended, e.g. "Tom Lee" gives
			// "Tom L.". An empty last word, as after a trailing space, adds no initial.
			string[] nameSplit = user.FirstName.Split(' ');
			if (nameSplit[0].Length > 7)
			{
				nameSplit[0] = user.FirstName.Substring(0, 7) + "...";
			}
			
			if (nameSplit.Length > 1 && nameSplit[0].Length <= 7 && !string.IsNullOrEmpty(nameSplit[nameSplit.Length - 1]))
			{
				nameSplit[0] = nameSplit[0] + string.Format(" {0}.", nameSplit[nameSplit.Length - 1].ToCharArray()[0] );
			}
			
			playerNameText.text = nameSplit[0];
		}

        /// <summary>
        /// Publishes the invite friend event.
        /// </summary>
        /// <param name="isOn">If set to <c>true</c> is on.</param>
        public void TogglePlayer(bool isOn)
		{
			if (Client != null)
			{
				Broadcast(new QHSInviteFriendEvent(this));
			}
		}

		private void OnInviteFriendFaild(QHSInviteFriendFaildEvent inviteFriendEvent)
		{
			if (inviteFriendEvent.BasePlayerInfoData.FacebookId == SocialUserInfoData.FacebookId)
			{
				StartCoroutine(ShowUnableToClick());
			}
		}

		private IEnumerator ShowUnableToClick()
		{
			unableToClickGFX.gameObject.SetActive (true);
			yield return new WaitForSeconds (1.0f);
			unableToClickGFX.gameObject.SetActive (false);
		}

        public void OnDestroy()
		{
			Remove<QHSInviteFriendFaildEvent>(OnInviteFriendFaild);
		}
	}
}
