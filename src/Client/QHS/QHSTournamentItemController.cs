/*
 * Fills one tournament row, either as a player entry or as a payout amount; each mode shows its
 * own child RectTransform and hides the other. In a player entry, the current account's row uses
 * the user background, and a zero score swaps the score, place and number for WinToEnter unless
 * isShowScore brings them back.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS{
	public class QHSTournamentItemController : QHSViewController {
		[SerializeField] private QHSPlayerImageViewController UserImage;
		[SerializeField] private Text Place;
		[SerializeField] private Text WinToEnter;
		[SerializeField] private Text NumberText;
		[SerializeField] private QHSCountable Score;
		[SerializeField] private Image Cup;
		[SerializeField] private Image BackgroundUser;
		[SerializeField] private Image BackgroundFriend;
		[SerializeField] private RectTransform UserRectTransform;
		[SerializeField] private RectTransform ScorePanel;
		[SerializeField] private RectTransform PayoutRectTransform;
		[SerializeField] private QHSCountable PayoutAmount;

		public void UpdateItemData(QHSTournamentPlayerData tournamentPlayerData, bool isLeader, int leaderPos = 0, bool isShowScore = false)
		{
			UserRectTransform.gameObject.SetActive(true);
			PayoutRectTransform.gameObject.SetActive(false);

			// The avatar is reloaded only when none is set or the one shown belongs to a different
			// UserId.
			if (UserImage.SocialUserInfoData == null || UserImage.SocialUserInfoData.FacebookId != tournamentPlayerData.UserId)
			{
				UserImage.SetData(tournamentPlayerData);
			}

			if(tournamentPlayerData.PlayerId == Client.Account.PlayerId)
			{
				BackgroundUser.gameObject.SetActive(true);
				BackgroundFriend.gameObject.SetActive(false);
				if(tournamentPlayerData.Score == 0)
				{
					ScorePanel.gameObject.SetActive(false);
					Place.gameObject.SetActive(false);
					NumberText.gameObject.SetActive(false);
					WinToEnter.gameObject.SetActive(true);

				}

				// This check runs after the zero-score branch, so isShowScore overrides it: a zero
				// score with isShowScore true ends with the score visible.
				if(tournamentPlayerData.Score > 0 || isShowScore)
				{
					ScorePanel.gameObject.SetActive(true);
					Place.gameObject.SetActive(true);
					NumberText.gameObject.SetActive(true);
					WinToEnter.gameObject.SetActive(false);
				}
			}
			else
			{
				ScorePanel.gameObject.SetActive(true);
				Place.gameObject.SetActive(true);
				NumberText.gameObject.SetActive(true);
				WinToEnter.gameObject.SetActive(false);
				BackgroundUser.gameObject.SetActive(false);
				BackgroundFriend.gameObject.SetActive(true);
			}		

			Score.SetTarget(tournamentPlayerData.Score, false);
			// A position of 0 falls back to leaderPos; for example, position 0 with leaderPos 3
			// shows "3".
			if(tournamentPlayerData.Position == 0)
			{
				Place.text = leaderPos.ToString();
			}
			else
			{
				Place.text = tournamentPlayerData.Position.ToString();
			}
			// The cup shows only when the row is filled from the leaders list.
			Cup.gameObject.SetActive(isLeader);
		}

		/// <summary>
		/// Payout mode hides the player block and always uses the friend background.
		/// </summary>
		public void UpdatePyoutData(float amount)
		{
			UserRectTransform.gameObject.SetActive(false);
			PayoutRectTransform.gameObject.SetActive(true);
			PayoutAmount.SetTarget(amount, false);
			BackgroundUser.gameObject.SetActive(false);
			BackgroundFriend.gameObject.SetActive(true);
		}
	}
}
