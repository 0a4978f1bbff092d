/*
 * Runs the tournament side panel shown during slot play. HandleTournamentsUpdate receives each
 * status update, fills in the player count and the user's place, and hands off to one method per
 * status. Those methods share the ShouldUpdate flag, so the pending and calculating views are
 * built only once, until an in-progress or win update sets the flag again. Three Animator bools
 * named after the States entries open, hide and close the panel; UpdateTournamentPanel,
 * OnPanelCliecked and OnStateChanged set them. Start subscribes the event handlers and OnDestroy
 * removes the same ones.
 */
namespace RENNOTIA.Client.QHS {
	using UnityEngine;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine.UI;
	using RENNOTIA.Client;

	using System.Linq;
	using Newtonsoft.Json.Utilities;

	public class QHSTournamentController : QHSScreenViewController{
		/// <summary>
		/// Seeded in Awake and replaced by every update event; all the view methods read from
		/// whichever instance is current.
		/// </summary>
		private QHSTournamentInfoFeatureData TournamentData;

		/// <summary>
		/// Captions for TimerText: the pending, calculating and in-progress views each use one of
		/// these.
		/// </summary>
		private const string PanddingTournament = "Until Next Tournament";
		private const string CalculatingResults = "Calculating Results";
		private const string TimeRemaining = "Time Remaining";

		/// <summary>
		/// Set to true by the in-progress and win states and to false once the pending or
		/// calculating view has been built, so repeated updates with those statuses do not rebuild
		/// it or report analytics again.
		/// </summary>
		private bool ShouldUpdate = true;
		[SerializeField] private QHSTimer Timer;
		[SerializeField] private Text TimerText;
		[SerializeField] private Text PlayersAmount;
		[SerializeField] private QHSCountable WinnerPool;
		[SerializeField] private List<QHSTournamentItemController> Players;
		[SerializeField] private Text UserPlace;
		[SerializeField] private Text ResultsShedowText;
		[SerializeField] private Text ResultsText;
		[SerializeField] private Image Current;
		[SerializeField] private Image CurrentFocus;
		[SerializeField] private Image Top;
		[SerializeField] private Image TopFocus;
		[SerializeField] private Image Payout;
		[SerializeField] private Image PayoutFocus;

		[SerializeField] private Animator TournamentAnimator;
		[SerializeField] private RectTransform WinArea;
		[SerializeField] private RectTransform CalculatingPanel;
		[SerializeField] private GameObject PreviousResultsText;
		[SerializeField] private GameObject PreviousResultsShadowText;

		private DateTime timeOfPause;
		private const string PlaceHolder = "<Place>";
		/// <summary>
		/// Holds ResultsText as the view gave it, because SetResultText later overwrites
		/// ResultsText.text and the PlaceHolder token would otherwise be lost after the first use.
		/// </summary>
		private string resultsTemplate;

		protected void Awake()
		{
			// Call base
			base.Awake();
			// Must run before any update writes to ResultsText.
			resultsTemplate = ResultsText.text;
			TournamentData = Client.SlotsService.Tournaments.TournamentInfoFeatureData;
			// The panel is switched on only when tournaments are enabled in config and the service
			// already holds tournament data.
			if(Client.AppData.ConfigData.Tournament.enabled && Client.SlotsService.Tournaments.TournamentInfoFeatureData != null)
			{
				gameObject.SetActive(true);
			}
		}

		public void Start ()
		{
			Add<TournamentInfoUpdateEvent>(HandleTournamentsUpdate);
			((ISGSlotGameService)Client.SlotsService).Interface.OnStateChanged.AddListener(OnStateChanged);
			((ISGSlotGameService)Client.SlotsService).Interface.OnIsDashboardVisibleUpdated.AddListener(HandleShowSlotUI);
			// Handles the data the service already holds, so the panel is filled without waiting
			// for the next update event.
			if (Client.SlotsService.Tournaments.TournamentInfoFeatureData != null)
			{
				HandleTournamentsUpdate(new TournamentInfoUpdateEvent(Client.SlotsService.Tournaments.TournamentInfoFeatureData, Client.SlotsService.Tournaments.CurrentState));
			}

		}

		public void OnDestroy()
		{
			// Removes exactly the three handlers added in Start.
			Remove<TournamentInfoUpdateEvent>(HandleTournamentsUpdate);
			((ISGSlotGameService)Client.SlotsService).Interface.OnStateChanged.RemoveListener(OnStateChanged);
			((ISGSlotGameService)Client.SlotsService).Interface.OnIsDashboardVisibleUpdated.RemoveListener(HandleShowSlotUI);
		}

		/// <summary>
		/// The entry names are used as strings for both Animator bool parameters and Animator state
		/// names, so renaming an entry also means changing the Animator to match.
		/// </summary>
		enum States
		{
			HideTournament,
			CloseTournament,
			OpenTournament
		}



		/// <summary>
		/// Empty override, so the device back button does nothing while this panel is shown.
		/// </summary>
		protected override void OnDeviceBackPressed (OnDeviceBackPressedEvent evt)
		{
		}

		private void HandleTournamentsUpdate (TournamentInfoUpdateEvent tournamentInfoUpdateEvent)
		{
			TournamentData = tournamentInfoUpdateEvent.Data;

			// The user's place text is changed only when their score is above zero or the
			// tournament is pending, yet UserPlace is switched on whenever the user is in the
			// list, so a zero score during play keeps the previous text.
			if(TournamentData.Players != null)
			{
				for(int i = 0; i < TournamentData.Players.Length; i++)
				{
					if(TournamentData.Players[i].PlayerId == Client.Account.PlayerInfo.ID)
					{
						if(TournamentData.Players[i].Score > 0)
						{
							UserPlace.text = string.Format("No. \n#{0}", TournamentData.Players[i].Position);
						}
						else if(tournamentInfoUpdateEvent.Status == QHSTournamentsLogic.TournmamentStatus.Pending)
						{
							UserPlace.text = string.Format("No. \n#{0}", TournamentData.Players[i].Position);
						}
						UserPlace.gameObject.SetActive(true);
					}
				}
			}

			// For example, a PlayerCount of 37 gives "37 Players".
			PlayersAmount.text = string.Format("{0} Players", TournamentData.PlayerCount);

			// A status with no case here leaves the views as they are.
			switch(tournamentInfoUpdateEvent.Status)
			{
			case QHSTournamentsLogic.TournmamentStatus.InProgress:
				TournamentActiveState();
				break;
			case QHSTournamentsLogic.TournmamentStatus.CalculatingResults:
				TournamentCalculatingResultsState();
				break;
			case QHSTournamentsLogic.TournmamentStatus.Pending:
				// Pending runs as a coroutine because it alternates messages with timed waits.
				StartCoroutine(TournamentPendingState());
				break;
			case QHSTournamentsLogic.TournmamentStatus.Win:
				TournamentWinState();
				break;
			}

			// The panel is opened only while a slot is being played, and not while the paychart is
			// showing.
			if(Client.AppData.ConfigData.Tournament.enabled && ((ISGSlotGameService)Client.SlotsService).IsPlayingSlot)
			{
				gameObject.SetActive(true);

				if(((ISGSlotGameService)Client.SlotsService).Interface.State != RENNOTIA.Foundation.Slot.ISGSlotGameInterfaceState.Paychart)
					StartCoroutine(UpdateTournamentPanel(States.OpenTournament.ToString()));
			}
		}

		/// <summary>
		/// Drives the panel Animator from a States name; it does nothing when the service has no
		/// tournament data. An open request is honoured only if layer 0 is not already in the
		/// HideTournament state, so a panel the user has hidden stays hidden.
		/// </summary>
		public IEnumerator UpdateTournamentPanel(string moveToState)
		{

			if(Client.SlotsService.Tournaments.TournamentInfoFeatureData == null)
				yield break;

			if(moveToState == States.OpenTournament.ToString())
			{
				if(!TournamentAnimator.GetCurrentAnimatorStateInfo(0).IsName(States.HideTournament.ToString()))
				{
					TournamentAnimator.SetBool(States.HideTournament.ToString(), false);
					TournamentAnimator.SetBool(States.CloseTournament.ToString(), false);
					TournamentAnimator.SetBool(States.OpenTournament.ToString(), true);

					if(Client.AppData.ConfigData.Tournament.ShouldClosePanel)
					{
						// With ShouldClosePanel set, the opened panel hides itself again after
						// three seconds.
						yield return new WaitForSeconds(3.0f);
						TournamentAnimator.SetBool(States.HideTournament.ToString(), true);
						TournamentAnimator.SetBool(States.OpenTournament.ToString(), false);
					}
					yield break;
				}
			}
			else if(moveToState == States.HideTournament.ToString())
			{
				TournamentAnimator.SetBool(States.HideTournament.ToString(), true);
				TournamentAnimator.SetBool(States.OpenTournament.ToString(), false);
			}
			else if (moveToState == States.CloseTournament.ToString())
			{
				TournamentAnimator.SetBool(States.HideTournament.ToString(), false);
				TournamentAnimator.SetBool(States.OpenTournament.ToString(), false);
				TournamentAnimator.SetBool(States.CloseTournament.ToString(), true);
			}
		}

		/// <summary>
		/// Toggles the panel between open and hidden according to the current state of Animator
		/// layer 0; a click in any other state is ignored.
		/// </summary>
		public void OnPanelCliecked()
		{
			if(TournamentAnimator.GetCurrentAnimatorStateInfo(0).IsName(States.OpenTournament.ToString()))
			{
				TournamentAnimator.SetBool(States.HideTournament.ToString(), true);
				TournamentAnimator.SetBool(States.OpenTournament.ToString(), false);
			}
			else if (TournamentAnimator.GetCurrentAnimatorStateInfo(0).IsName(States.HideTournament.ToString()))
			{
				TournamentAnimator.SetBool(States.OpenTournament.ToString(), true);
				TournamentAnimator.SetBool(States.HideTournament.ToString(), false);
			}
		}

		private void ActivatePreviousResults(bool isActive)
		{
			PreviousResultsText.SetActive(isActive);
			PreviousResultsShadowText.SetActive(isActive);
		}

		/// <summary>
		/// Builds the pending view between tournaments. The timer counts the seconds from local
		/// DateTime.Now to TournamentEndTime; for example, an end time 90 s away gives SetTime(90).
		/// It then finds the current user and, while a next tournament is pending, cycles every
		/// three seconds between the previous-results text and the user's own placement text.
		/// </summary>
		private IEnumerator TournamentPendingState() {
			if(ShouldUpdate)
			{
				ShouldUpdate = false;
				CalculatingPanel.gameObject.SetActive(false);
				Timer.gameObject.SetActive(true);
				Timer.SetTime((int)(TournamentData.TournamentEndTime - DateTime.Now).TotalSeconds, OnTimerFinished);
				TimerText.text = PanddingTournament;
				TimerText.color = Color.white;

				yield return null;
				if(TournamentData.Players != null)
				{
					UpdateTabs();
					foreach (QHSTournamentPlayerData player in TournamentData.Players) {
						if(player.PlayerId == Client.Account.PlayerId)
						{				
							if(player.Score == 0)
							{
								// A position beyond the row count is drawn in the last row. With
								// 10 rows, position 15 gives index 9 and position 3 gives index 2.
								int pos = (Players.Count < player.Position) ? Players.Count-1 : player.Position-1;
								Players[pos].UpdateItemData(player, false, 0, true);
							}
							WinArea.gameObject.SetActive(false);
							// Each pass reads NextStarts from the current TournamentData field, so
							// a later update event that replaces the data can end the loop.
							while(TournamentData.NextStarts > 0)
							{
								ResultsShedowText.gameObject.SetActive(false);
								ResultsText.gameObject.SetActive(false);
								ActivatePreviousResults(true);
								yield return new WaitForSeconds(3.0f); 
								// Checked again after the wait, so a countdown that ends during
								// the wait does not show the placement text once more.
								if(TournamentData.NextStarts > 0)
								{
									ResultsText.text = SetResultText(player.Position);
									ResultsShedowText.text = ResultsText.text;
									ActivatePreviousResults(false);
									ResultsShedowText.gameObject.SetActive(true);
									ResultsText.gameObject.SetActive(true);
									yield return new WaitForSeconds(3.0f);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Timer callback from the pending view; it clears both result messages when the countdown
		/// reaches its end.
		/// </summary>
		private void OnTimerFinished()
		{
			ActivatePreviousResults(false);
			ResultsShedowText.gameObject.SetActive(false);
			ResultsText.gameObject.SetActive(false);
		}


		/// <summary>
		/// The result is built by replacing PlaceHolder in ResultsText's text as the view gave it,
		/// kept at Awake.
		/// </summary>
		private string SetResultText(int placePosition)
		{
			string subText = string.Empty;

			// Only 1, 2 and 3 get their own suffix; every other value takes "th", so 4 becomes
			// "4th".
			if(placePosition == 1)
				subText = "st";
			else if(placePosition == 2)
				subText = "nd";
			else if(placePosition == 3)
				subText = "rd";
			else
				subText = "th";

			// For example, place 2 replaces the "<Place>" token with "2nd".
			return resultsTemplate.Replace(PlaceHolder, placePosition + subText);
		}

		/// <summary>
		/// Shown once per calculating phase. If the current user is in Players, it writes the
		/// calculating status back to the service and reports the user's final position to
		/// analytics, then shows the calculating panel and the prize pool in place of the timer.
		/// </summary>
		private void TournamentCalculatingResultsState() {
			if(ShouldUpdate)
			{
				int index = Array.FindIndex(TournamentData.Players, delegate(QHSTournamentPlayerData data) {
					return data.PlayerId == Client.Account.PlayerInfo.ID;
				});
				if(index >=0)
				{
					Client.SlotsService.Tournaments.CurrentState = QHSTournamentsLogic.TournmamentStatus.CalculatingResults;
					Client.Analytics.ReportEvent(new TournamentComplete(TournamentData.Players[index].Position));
				}
				
				CalculatingPanel.gameObject.SetActive(true);
				Timer.gameObject.SetActive(false);
				TimerText.text = CalculatingResults;
				TimerText.color = Color.white;
				UpdateTabs();
				WinArea.gameObject.SetActive(true);
				WinnerPool.gameObject.SetActive(true);

				WinnerPool.SetTarget(TournamentData.PrizeCredits);
				ShouldUpdate = false;
			}

		}

		/// <summary>
		/// Sets ShouldUpdate again so the next pending or calculating status rebuilds its view,
		/// then refreshes the open tab and the live prize and timer area.
		/// </summary>
		private void TournamentActiveState()
		{
			ShouldUpdate = true;
			UpdateTabs();
			UpdateWinArea();
		}

		/// <summary>
		/// Only sets ShouldUpdate again; the win state itself changes nothing in this panel.
		/// </summary>
		private void TournamentWinState()
		{
			ShouldUpdate = true;
		}

		/// <summary>
		/// The active focus image records which tab is selected, and only that tab is refreshed. If
		/// no focus image is active, nothing is refreshed.
		/// </summary>
		private void UpdateTabs()
		{
			if (CurrentFocus.IsActive())
			{
				UpdatePlayers();
			}
			else if (TopFocus.IsActive())
			{
				UpdateLeaders();
			}
			else if (PayoutFocus.IsActive())
			{
				UpdatePayout();
			}
		}
			
		/// <summary>
		/// In-progress view: hides every result message, shows the prize pool and counts down to
		/// TournamentEndTime with no finish callback.
		/// </summary>
		private void UpdateWinArea()
		{
			ActivatePreviousResults(false);
			ResultsShedowText.gameObject.SetActive(false);
			ResultsText.gameObject.SetActive(false);
			WinArea.gameObject.SetActive(true);
			WinnerPool.gameObject.SetActive(true);
			WinnerPool.SetTarget(TournamentData.PrizeCredits);
			CalculatingPanel.gameObject.SetActive(false);
			Timer.gameObject.SetActive(true);
			Timer.SetTime((int)(TournamentData.TournamentEndTime - DateTime.Now).TotalSeconds, null);
			TimerText.text =  TimeRemaining;
			TimerText.color = new Color(1.0f, 0.847f, 0f);
		}

		public void UpdateLeaders()
		{
			ToggleTopCurrentButtens(false);
			SetPlayersData(TournamentData.Leaders, true);
		}

		public void UpdatePlayers()
		{
			ToggleTopCurrentButtens(true);
			SetPlayersData(TournamentData.Players, false);
		}

		/// <summary>
		/// Rows past the end of the data are hidden, and a null array hides every row. The current
		/// user with a zero score, while a next tournament is pending, is drawn in the row for
		/// their position with the score forced visible; every other entry goes in row i, ranked
		/// i+1.
		/// </summary>
		private void SetPlayersData(QHSTournamentPlayerData[] TournamentPlayerData, bool isLeaders)
		{
			List<QHSBasePlayerInfoData> friendsList = new List<QHSBasePlayerInfoData>();
			for(int i = 0; i < Players.Count; i++)
			{
				Players[i].gameObject.SetActive(false);
				if(TournamentPlayerData != null && i < TournamentPlayerData.Length)
				{
					Players[i].gameObject.SetActive(true);
					if(TournamentPlayerData[i].PlayerId == Client.Account.PlayerId && TournamentData.NextStarts > 0 && TournamentPlayerData[i].Score == 0)
					{
						int pos = (Players.Count < TournamentPlayerData[i].Position) ? Players.Count-1 : TournamentPlayerData[i].Position-1;
						Players[pos].UpdateItemData(TournamentPlayerData[i], false, 0, true);
					}
					else
					{
						Players[i].UpdateItemData(TournamentPlayerData[i], isLeaders, i+1);    
					}
					// Each shown entry has FacebookId set from UserId.
					TournamentPlayerData[i].FacebookId = TournamentPlayerData[i].UserId;
					if(!TournamentPlayerData[i].FirstName.Equals("Guest"))
					{
						friendsList.Add(TournamentPlayerData[i]);
					}
				}
			}
		}
		/// <summary>
		/// Switches to the payout tab and shows, in each row, the payout table value times the
		/// prize pool; for example, 0.5 and 2000 give 1000.
		/// </summary>
		public void UpdatePayout()
		{
			TopFocus.gameObject.SetActive(false);
			Top.gameObject.SetActive(true);
			CurrentFocus.gameObject.SetActive(false);
			Current.gameObject.SetActive(true);
			PayoutFocus.gameObject.SetActive(true);
			Payout.gameObject.SetActive(false);
			if(TournamentData.PayoutTable != null)
			{
				for(int i = 0; i < Players.Count; i++)
				{
					Players[i].gameObject.SetActive(true);
					Players[i].UpdatePyoutData(TournamentData.PayoutTable[i] * TournamentData.PrizeCredits);
				}
			}
		}

		/// <summary>
		/// Passing true puts focus on Current and false puts it on Top; Payout always loses focus.
		/// Each tab shows either its focus image or its plain image, and UpdateTabs reads the focus
		/// images to decide which tab to refresh.
		/// </summary>
		private void ToggleTopCurrentButtens(bool isTopCurrentInFocus)
		{
			TopFocus.gameObject.SetActive(!isTopCurrentInFocus);
			Top.gameObject.SetActive(isTopCurrentInFocus);
			CurrentFocus.gameObject.SetActive(isTopCurrentInFocus);
			Current.gameObject.SetActive(!isTopCurrentInFocus);
			PayoutFocus.gameObject.SetActive(false);
			Payout.gameObject.SetActive(true);
		}

		/// <summary>
		/// This handler only switches the panel on; hiding the dashboard does not switch it off.
		/// </summary>
		private void HandleShowSlotUI(bool shown)
		{
			if (shown && Client.AppData.ConfigData.Tournament.enabled && Client.SlotsService.Tournaments.TournamentInfoFeatureData != null)
			{
				gameObject.SetActive(true);
			}
		}

		/// <summary>
		/// Skipped while the panel is inactive, because Unity cannot start a coroutine on an
		/// inactive object. The Hidden and Paychart states close the panel and every other state
		/// opens it.
		/// </summary>
		private void OnStateChanged(RENNOTIA.Foundation.Slot.ISGSlotGameInterface slotInterface, RENNOTIA.Foundation.Slot.ISGSlotGameInterfaceState newState, RENNOTIA.Foundation.Slot.ISGSlotGameInterfaceState oldState)
		{
			if (gameObject.activeInHierarchy && Client.AppData.ConfigData.Tournament.enabled)
			{
				if(newState == RENNOTIA.Foundation.Slot.ISGSlotGameInterfaceState.Hidden || 
					newState == RENNOTIA.Foundation.Slot.ISGSlotGameInterfaceState.Paychart)
				{
					StartCoroutine(UpdateTournamentPanel(States.CloseTournament.ToString()));
				}
				else
				{
					StartCoroutine(UpdateTournamentPanel(States.OpenTournament.ToString()));
				}
			}
		}	
	}
}
