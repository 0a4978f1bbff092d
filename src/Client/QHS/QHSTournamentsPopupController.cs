/*
 * Shows the tournament win popup. OnCreateScreen reads the tournament data and origin from the
 * bundle, and UpdatePopup sets the buttons, the win message and the winners' avatars. A button
 * press reports the win, may start a Facebook share and plays the exit animation.
 * OnExitAnimationFinished claims the bonus and closes the screen, and OnCloseScreen waits until
 * any share callback has returned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using Facebook;

namespace RENNOTIA.Client.QHS {
	public class QHSTournamentsPopupController : QHSScreenViewController
	{
		public const string AssetName = "TournamentsPopup";

		// Bundle Keys
		public const string BundleKeyTournamentData = "TournamentData";
		public const string BundleKeyOrigin = "Origin";


		QHSTournamentInfoFeatureData TournamentData;

		//Component References
		[SerializeField]
		Text Text;

		[SerializeField]
		Text ButtonCollectAndShareText;

		[SerializeField]
		Button ButtonCollectOnly;

		[SerializeField]
		Animator TournamentsPopupAnimator;


		/// <summary>
		/// Set by SetText from the user's leaderboard slot and reported when a button is pressed.
		/// </summary>
		float WinAmount;
		[SerializeField] private List<QHSPlayerImageViewController> WinnersList;

		/// <summary>
		/// True from the start of a Facebook share until its callback runs; OnCloseScreen waits on
		/// it.
		/// </summary>
		private bool _waitForFBScreen = false;
		protected override IEnumerator OnCreateScreen(Dictionary<string, object> bundle) {
			if (bundle != null) {
				object TournamentDataObject;
				if (bundle.TryGetValue(BundleKeyTournamentData, out TournamentDataObject))
				{
					TournamentData = (QHSTournamentInfoFeatureData)TournamentDataObject;
				}

				if(bundle.TryGetValue(BundleKeyOrigin, out TournamentDataObject))
				{
					// The Origin entry is unboxed as a bool, so a value of any other type throws
					// InvalidCastException.
					Client.Analytics.ReportEvent(new TournamentPop((bool)TournamentDataObject, "won"));
				}
			}
			UpdatePopup();
			yield break;
		}

		public void UpdatePopup()
		{
			// The share label and the separate collect-only button appear only for Facebook logins
			// with sharing enabled.
			if (Client.Account.PlayerInfo.LoginMethod == LoginMethod.Facebook && Client.AppData.ConfigData.Share.enabled) {
				ButtonCollectAndShareText.text = "Collect & Share";
				ButtonCollectOnly.gameObject.SetActive (true);
			} else {
				ButtonCollectAndShareText.text = "Collect";
				ButtonCollectOnly.gameObject.SetActive (false);
			}

			SetText ();

			UpdateWinnersList();
		}

		private void UpdateWinnersList()
		{
			for (int i = 0; i < WinnersList.Count; i++) {
				if (TournamentData.Leaders.Length > i) {
					WinnersList [i].SetData (TournamentData.Leaders [i]);
				} else {
					break;
				}
			}

			// Rows past the number of leaders are hidden; each shown row gets FacebookId copied
			// from UserId before its data is set.
			for(int i = 0; i < WinnersList.Count; i++)
			{
				WinnersList[i].gameObject.SetActive(false);
				if(TournamentData.Leaders != null && i < TournamentData.Leaders.Length)
				{
					WinnersList[i].gameObject.SetActive(true);
					TournamentData.Leaders[i].FacebookId = TournamentData.Leaders[i].UserId;
					WinnersList[i].SetData(TournamentData.Leaders[i]);
				}
			}
		}

		private void SetText()
		{
			string pos = string.Empty;
			string subPos = string.Empty;
			string coinAmmount = string.Empty;
			// The user's index in Leaders gives the place. If the user is not among the leaders,
			// the place, suffix and amount all stay empty.
			for(int i = 0; i < TournamentData.Leaders.Length; i++)
			{
				if(TournamentData.Leaders[i].PlayerId == Client.Account.PlayerInfo.ID)
				{
					// Indexes 0 to 2 get "st", "nd" and "rd"; fourth place and below get no
					// suffix.
					if(i == 0)
						subPos = "st";
					else if (i == 1)
						subPos = "nd";
					else if(i == 2)
						subPos = "rd";
					else
						subPos = string.Empty;
					pos = (i+1).ToString();
					// The win is the prize pool times the table value divided by 100; for example,
					// 50000 and 20 give 10000.
					WinAmount = (TournamentData.PrizeCredits * TournamentData.PayoutTable[i] /100);
					coinAmmount = string.Format("{0:#,##0}", (TournamentData.PrizeCredits * TournamentData.PayoutTable[i] /100));
				}
			}

			Text.text = string.Format("You completed the Tournament in" + " \n <color=#ffcc00ff><b>{0}</b>{1}</color> " + "place and won" + " <color=#ffcc00ff><b>{2:#,##2}</b></color> " + "coins!", pos, subPos, coinAmmount);
		}

		public void OnButtonClicked(bool isShare)
		{
			// The analytics amount is WinAmount multiplied by 100.
			Client.Analytics.ReportEvent(new QHSTournamentEvent(WinAmount*100));
			if (Client.Account.PlayerInfo.LoginMethod == LoginMethod.Facebook && isShare && Client.AppData.ConfigData.Share.enabled) {
				_waitForFBScreen = true;
				Client.SocialService.ShareToFBFeed(ShareTypes.Tournament, (FBResult a) => {
					_waitForFBScreen = false;
				});
			}
			// The screen is not closed here; the bonus claim and close happen in
			// OnExitAnimationFinished.
			TournamentsPopupAnimator.SetBool("Exit", true);
		}

			

		/// <summary>
		/// The back button works like Collect without sharing.
		/// </summary>
		protected override void OnDeviceBackPressed(OnDeviceBackPressedEvent evt)
		{
			OnButtonClicked (false);
		}

		public void OnExitAnimationFinished()
		{
			Client.SlotsService.Tournaments.ClaimTournamentBonus();
			StartCoroutine (Client.Screens.CloseScreen (this));
		}

		public override List<QHSPopupService.PopupPriority> SupportedPopups () {
			return new List<QHSPopupService.PopupPriority> ();
		}

		protected override IEnumerator OnCloseScreen ()
		{
			// Waits frame by frame for the share callback before running the base close.
			while (_waitForFBScreen) {
				yield return null;
			}
			StartCoroutine (base.OnCloseScreen ());
		}


	}
}
