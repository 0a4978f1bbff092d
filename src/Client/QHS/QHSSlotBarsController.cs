/*
 * Drives the in-game slot bar: the credit, line and total-bet counters, the spin, stop,
 * auto-spin-stop and bet buttons, the help and paychart animation, and the way back to the lobby.
 * Start fills the counters from the current account and slot state, then subscribes to slot
 * interface and popup events. From then on, those events keep the counters and button states
 * current, and OnDestroy removes the same handlers. Button handlers pass player input on to the
 * slot interface. Handlers share two flags: isBonusGame, and isBackEnabled, which stops
 * ReturnToLobby while popups are on screen.
 */
using System;
using System.Collections.Generic;
using Assets.Sources.SG.Client.QHS.Utils.UI.Behaviours;
using RENNOTIA.Foundation.Slot;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
	/// <summary>
	/// Controls the SlotBars shared among all slots
	/// </summary>
	public class QHSSlotBarsController : QHSScreenViewController
	{
    	/// <summary>
    	/// Each member's name is used as an Animator bool parameter in StateChange, so
    	/// slotBarsAnimator needs parameters named Hidden, Idle and Payout, and any new member
    	/// needs a matching parameter.
    	/// </summary>
    	protected enum AnimationState
    	{
    		Hidden = 0,
    		Idle = 1,
    		Payout = 2,
    	}
    
    	private const string LOG_TAG = "SlotBars";
    	#region Private data & properties
    
    	[SerializeField]
    	private QHSCountable bankroll;
    	[SerializeField]
    	private QHSCountable lines;
    	[SerializeField]
    	private QHSCountable totalBets;
    	[SerializeField]
    	private Button cheatsButton;
    	[SerializeField]
    	private QHSToggler sound;
    	[SerializeField]
    	private Button infoButton;
    	[SerializeField]
    	private Button decBetButton;
    	[SerializeField]
    	private Button incBetButton;
    	[SerializeField]
    	private Button maxBetButton;
    	[SerializeField]
    	private Button spinButton;
    	[SerializeField]
    	private Button stopButton;
    	[SerializeField]
    	private Button autoSpinStopButton;
    	[SerializeField]
    	private Button backButton;
    	[SerializeField]
    	private QHSPromoProgressBar PromoProgressBar;
    	[SerializeField]
    	private Text message;
    	[SerializeField]
    	private Animator slotBarsAnimator;
    	[SerializeField]
    	private QHSJackpotSlotBarController JackpotSlotBarController;
    	[SerializeField]
    	private Button buyButton;
    
    	/// <summary>
    	/// Set by OnBonusStarted and cleared by OnBonusEnded and ReturnToLobby; OnBonusStarted
    	/// compares against it, so only the first of repeated start events touches the buttons.
    	/// </summary>
    	private bool isBonusGame = false;
    	/// <summary>
    	/// False from the start to the end of a popup sequence; while it is false, ReturnToLobby
    	/// does nothing, so a cash-out response that arrives during popups leaves the player in the
    	/// slot.
    	/// </summary>
    	private bool isBackEnabled = true;
    	#endregion
    
    	#region Public methods
	
    	/// <summary>
    	/// Order matters: defaults are read from the current state before any listener is added,
    	/// and the animator is set to Idle. The promo bar check below relies on SetViewDefaults
    	/// having already activated or deactivated the bar.
    	/// </summary>
    	public void Start()
    	{
    		SetViewDefaults();
    		RegisterListeners();
    		 StateChange(AnimationState.Idle);
    
			// The jackpot bar is activated only when a jackpot runs for the current slot;
			// otherwise its active state is left as placed.
			if(Client.SlotsService.IsJackpotActiveForCurrentSlot())
			{
				JackpotSlotBarController.gameObject.SetActive(true);
			}

			if(PromoProgressBar.gameObject.activeInHierarchy)
			{
				PromoProgressBar.ShowPromoBar(true);
			}
    	}
    
    	protected virtual void SetViewDefaults()
    	{
    		// Counters start from the current values; later changes arrive through the listeners
    		// registered next.
    		bankroll.SetTarget(Client.Account.PlayerInfo.Credits, false);
    		totalBets.SetTarget(Client.SlotsService.Interface.TotalBet);
    		lines.SetTarget(Client.SlotsService.Interface.TotalPaylines);
            // Unless the config allows cheating, the cheats button is both hidden and made
            // non-interactive.
            cheatsButton.gameObject.SetActive(Client.AppData.ConfigData.CanCheat);
            cheatsButton.interactable = Client.AppData.ConfigData.CanCheat;

			// The promo bar shows only when a promo slot is valid and its unlock game is not the
			// slot being played; for example, unlock game 12 while playing slot 12 hides it.
			if(Client.SlotsService.IsPromoSlotValid() && Client.SlotsService.PromoSlotFeatureData.UnlockGameID != Client.SlotsService.GetCurrentSlotId())
			{
				PromoProgressBar.gameObject.SetActive(true);
			}
			else
			{
				PromoProgressBar.gameObject.SetActive(false);
			}
    	}
    
    	/// <summary>
    	/// Each subscription here has a matching removal in DeregisterListeners; keep both in step
    	/// so no handler stays attached after OnDestroy. Center, left and right message events all
    	/// write to the single message text, so the last one received wins.
    	/// </summary>
    	protected virtual void RegisterListeners()
    	{
    		Client.SlotsService.Interface.OnBankrollUpdated.AddListener(OnPlayerBankrollChanged);
    		Client.SlotsService.Interface.OnTotalPaylinesUpdated.AddListener(OnPaylinesUpdated);
    		Client.SlotsService.Interface.OnTotalBetUpdated.AddListener(OnTotalBetUpdated);
    		Client.SlotsService.Interface.OnInsufficentFunds.AddListener(OnInsufficientFundsEvent);
    		Client.SlotsService.Interface.OnBonusStarted.AddListener(OnBonusStarted);
    		Client.SlotsService.Interface.OnBonusEnded.AddListener(OnBonusEnded);
    		Client.SlotsService.Interface.OnSpinStateChanged.AddListener(OnSpinStateChanged);
    		Client.SlotsService.Interface.OnStateChanged.AddListener(OnStateChanged);
    		Client.SlotsService.Interface.OnCenterMessageUpdated.AddListener(OnCenterMessageUpdated);
    		Client.SlotsService.Interface.OnLeftMessageUpdated.AddListener(OnCenterMessageUpdated);
    		Client.SlotsService.Interface.OnRightMessageUpdated.AddListener(OnCenterMessageUpdated);
    		Client.SlotsService.Interface.OnIsViewingPaychartsUpdated.AddListener(OnPayoutWatchingChanged);
    		Client.SlotsService.Interface.OnCashoutResponse.AddListener(OnCashOutResponse);
    		// Popup and slot-loading notifications come through Add and Remove rather than through
    		// the slot interface.
    		Add<QHSPopupService.StartShowingPopupsEvent>(OnStartShowingPopups);
    		Add<QHSPopupService.FinishedShowingPopupsEvent>(OnFinishedShowingPopups);
    		Add<QHSSlotGameService.LoadingSlotStartedEvent>(OnLoadingSlotStarted);
    	}
    
    	protected virtual void DeregisterListeners()
    	{
    		Client.SlotsService.Interface.OnBankrollUpdated.RemoveListener(OnPlayerBankrollChanged);
    		Client.SlotsService.Interface.OnTotalPaylinesUpdated.RemoveListener(OnPaylinesUpdated);
    		Client.SlotsService.Interface.OnTotalBetUpdated.RemoveListener(OnTotalBetUpdated);
    		Client.SlotsService.Interface.OnInsufficentFunds.RemoveListener(OnInsufficientFundsEvent);
    		Client.SlotsService.Interface.OnBonusStarted.RemoveListener(OnBonusStarted);
    		Client.SlotsService.Interface.OnBonusEnded.RemoveListener(OnBonusEnded);
    		Client.SlotsService.Interface.OnSpinStateChanged.RemoveListener(OnSpinStateChanged);
    		Client.SlotsService.Interface.OnStateChanged.RemoveListener(OnStateChanged);
    		Client.SlotsService.Interface.OnCenterMessageUpdated.RemoveListener(OnCenterMessageUpdated);
    		Client.SlotsService.Interface.OnLeftMessageUpdated.RemoveListener(OnCenterMessageUpdated);
    		Client.SlotsService.Interface.OnRightMessageUpdated.RemoveListener(OnCenterMessageUpdated);
    		Client.SlotsService.Interface.OnIsViewingPaychartsUpdated.RemoveListener(OnPayoutWatchingChanged);
    		Client.SlotsService.Interface.OnCashoutResponse.RemoveListener(OnCashOutResponse);
    		Remove<QHSPopupService.StartShowingPopupsEvent>(OnStartShowingPopups);
    		Remove<QHSPopupService.FinishedShowingPopupsEvent>(OnFinishedShowingPopups);
    		Remove<QHSSlotGameService.LoadingSlotStartedEvent>(OnLoadingSlotStarted);
    	}
    
    	/// <summary>
    	/// Keeps auto-spinning in step with free spins. Returning to AutoSpin from FreeSpin
    	/// restarts auto-spinning with the same argument the hold-to-spin handler uses, and
    	/// entering FreeSpin from AutoSpin stops it. Other transitions are only logged.
    	/// </summary>
    	protected void OnStateChanged(ISGSlotGameInterface slotInterface, ISGSlotGameInterfaceState newState, ISGSlotGameInterfaceState oldState)
    	{
    		Log(string.Format("{0} OnStateChanged (new state: {1},old state: {2})", LOG_TAG, newState, oldState));
    
    		if((newState == ISGSlotGameInterfaceState.AutoSpin) && (oldState == ISGSlotGameInterfaceState.FreeSpin))
    		{
				Client.SlotsService.Interface.AutoSpin(-1);
    		}
    		else if((newState == ISGSlotGameInterfaceState.FreeSpin) && (oldState == ISGSlotGameInterfaceState.AutoSpin))
    		{
    			Client.SlotsService.Interface.StopAutoSpinning();
    		}
    	}		
    
    	protected void OnCenterMessageUpdated(string message)
    	{
    		this.message.text = message;
    	}
    
    	/// <summary>
    	/// The button layout depends on both the game mode (slotInterface.State) and the spin state
    	/// passed in. Hidden and Normal swap spin and stop for Idle versus Spinning; AutoSpin shows
    	/// only the auto-spin stop button; FreeSpin locks the bet and info controls and shows spin
    	/// while RollingUp and stop while Spinning. Any combination not listed leaves the buttons
    	/// as they were: for example, Normal with RollingUp only hides auto-spin stop.
    	/// </summary>
    	protected virtual void OnSpinStateChanged(ISGSlotGameInterface slotInterface, ISGSlotGameInterfaceSpinState state)
    	{
    		Log(string.Format("{0} OnStateChanged (state: {1})", LOG_TAG, state));
    
    		switch(slotInterface.State)
    		{
    			case(ISGSlotGameInterfaceState.Hidden):
    			case(ISGSlotGameInterfaceState.Normal):
    				autoSpinStopButton.interactable = false;
    				autoSpinStopButton.gameObject.SetActive(false);
    				switch(state)
    				{
    					case (ISGSlotGameInterfaceSpinState.Idle):
    						infoButton.interactable = true;
    						decBetButton.interactable = true;
    						incBetButton.interactable = true;
    						maxBetButton.interactable = true;
    						spinButton.interactable = true;
    						spinButton.gameObject.SetActive(true);
    						stopButton.interactable = false;
    						stopButton.gameObject.SetActive(false);
    						break;
    					case (ISGSlotGameInterfaceSpinState.Spinning):
    						infoButton.interactable = false;
    						decBetButton.interactable = false;
    						incBetButton.interactable = false;
    						maxBetButton.interactable = false;
    						spinButton.interactable = false;
    						spinButton.gameObject.SetActive(false);
    						stopButton.interactable = true;
    						stopButton.gameObject.SetActive(true);
    						break;
    				}
    				break;
    			case (ISGSlotGameInterfaceState.AutoSpin):
    				switch(state)
    				{
	    				case(ISGSlotGameInterfaceSpinState.Idle):
	    				case(ISGSlotGameInterfaceSpinState.Spinning):
    						infoButton.interactable = false;
    						decBetButton.interactable = false;
    						incBetButton.interactable = false;
    						maxBetButton.interactable = false;
    						spinButton.interactable = false;
    						spinButton.gameObject.SetActive(false);
    						stopButton.interactable = false;
    						stopButton.gameObject.SetActive(false);
    						autoSpinStopButton.interactable = true;
    						autoSpinStopButton.gameObject.SetActive(true);
							break;
    				}
    				break;
    			case (ISGSlotGameInterfaceState.FreeSpin):
    				infoButton.interactable = false;
    				decBetButton.interactable = false;
    				incBetButton.interactable = false;
    				maxBetButton.interactable = false;
    				autoSpinStopButton.interactable = false;
    				autoSpinStopButton.gameObject.SetActive(false);
    				switch(state)
    				{
    					case (ISGSlotGameInterfaceSpinState.RollingUp):
    						spinButton.interactable = true;
    						spinButton.gameObject.SetActive(true);
    						stopButton.interactable = false;
    						stopButton.gameObject.SetActive(false);
    						break;
    					case (ISGSlotGameInterfaceSpinState.Spinning):
    						spinButton.interactable = false;
    						spinButton.gameObject.SetActive(false);
    						stopButton.interactable = true;
    						stopButton.gameObject.SetActive(true);
    						break;
    				}
    				break;
    		}
    	}
    
    	/// <summary>
    	/// Acts only when isBonusGame changes from false to true, so a repeated start event does
    	/// not reset the buttons. Spin is shown and stop hidden; the bet and info buttons are
    	/// locked only if the reels are idle at that moment, and otherwise keep what
    	/// OnSpinStateChanged last set.
    	/// </summary>
    	public virtual void OnBonusStarted(ISGSlotGameInterface slotInterface)
    	{
    		Log(string.Format("{0} OnBonusStarted", LOG_TAG));
    
    		bool oldvalue = isBonusGame;
    		isBonusGame = true;
    	
    		if(oldvalue != isBonusGame)
    		{	    
    			//Update the button state
    			spinButton.interactable = true;
    			spinButton.gameObject.SetActive(true);
    			stopButton.interactable = false;
    			stopButton.gameObject.SetActive(false);
    			
    			if(slotInterface.SpinState == ISGSlotGameInterfaceSpinState.Idle)
    			{
    				infoButton.interactable = false;
    				decBetButton.interactable = false;
    				incBetButton.interactable = false;
    				maxBetButton.interactable = false;
    			}
    		}
    	}
    
    	/// <summary>
    	/// Unlocks the bet and info buttons only when the reels are idle; if a spin is still
    	/// running, they stay as OnSpinStateChanged set them.
    	/// </summary>
    	public virtual void OnBonusEnded(ISGSlotGameInterface slotInterface)
    	{
    		Log(string.Format("{0} OnBonusEnded", LOG_TAG));
    		isBonusGame = false;
    		
    		if(slotInterface.SpinState == ISGSlotGameInterfaceSpinState.Idle)
    		{
    			infoButton.interactable = true;
    			decBetButton.interactable = true;
    			incBetButton.interactable = true;
    			maxBetButton.interactable = true;
    		}
    	}
    
    	/// <summary>
    	/// Cash-out is a round trip: the back button or device back calls CashOut, and the response
    	/// arrives here to leave for the lobby.
    	/// </summary>
    	protected void OnCashOutResponse(ISGSlotGameInterface slotInterface)
    	{
    		ReturnToLobby();
    	}
    
    	public virtual void OnStartLoadSlot(int slotId)
    	{
			Client.Screens.CloseScreen(this);
    	}
    
		public virtual void OnStartShowingPopups(QHSPopupService.StartShowingPopupsEvent evt)
		{
			isBackEnabled = false;
		}

		/// <summary>
		/// Passing false to ChangeInteractableState disables stop and enables the spin, info and
		/// bet buttons, restoring the play controls after popups.
		/// </summary>
		public virtual void OnFinishedShowingPopups(QHSPopupService.FinishedShowingPopupsEvent evt)
		{
			isBackEnabled = true;
			ChangeInteractableState(false);
		}

		/// <summary>
		/// Closes this screen as soon as another slot starts loading.
		/// </summary>
		public virtual void OnLoadingSlotStarted(QHSSlotGameService.LoadingSlotStartedEvent evt)
		{
			StartCoroutine(Client.Screens.CloseScreen(this) );
		}

		public virtual void OnIncreaseTotalBetButtonClicked()
		{
			Client.SlotsService.Interface.IncrementBet();
		}
    
    	public virtual void OnDecreaseTotalBetButtonClicked()
    	{
    		Client.SlotsService.Interface.DecrementBet();
    	}
    
    	public virtual void OnMaxBetButtonClicked()
    	{
    		Client.SlotsService.Interface.MaxBet();
    	}
    
    	/// <summary>
    	/// Reports the toggle to analytics, tagged with the current slot's name, before storing the
    	/// new setting.
    	/// </summary>
    	public virtual void OnSoundToggled(bool soundOn)
    	{
			Client.Analytics.ReportEvent(new QHSSettingClickedItemUpSightEvent(Analytics.SettingOrigin.InGame, soundOn ? Analytics.SettingItem.SoundsOn : Analytics.SettingItem.SoundsOff,Client.SlotsService.CurrentPlayingSlotModel.Name));
    		Client.Settings.Sound.Value = soundOn;
    	}
       	
       	public virtual void OnSlotCheatsToggled()
       	{
       		Client.Settings.SlotCheatsActive.Value = !Client.Settings.SlotCheatsActive.Value;
       	}
       	
		/// <summary>
		/// The buy button stays disabled once the coin store popup is requested; the UnityEvent
		/// passed to AddPopup carries ActiveBuyButton, which re-enables the button when that event
		/// is invoked.
		/// </summary>
		public virtual void OnBuyButtonClicked()
		{
			buyButton.interactable = false;
			UnityEvent uEvent = new UnityEvent();
			uEvent.AddListener(ActiveBuyButton);
			Client.Popups.AddPopup(StoreTypes.BuyCoins, Client.SlotsService.CurrentPlayingSlotModel.Name, null, uEvent, null);
		}

		private void ActiveBuyButton()
		{
			buyButton.interactable = true;
		}
    
    	/// <summary>
    	/// Device back is ignored while the screen is paused; the on-screen back handler below
    	/// cashes out without that check.
    	/// </summary>
    	protected override void OnDeviceBackPressed(OnDeviceBackPressedEvent evt)
    	{
			if (!IsPaused)
				Client.SlotsService.Interface.CashOut();
    	}
    
    	public virtual void OnBackPressedClicked()
    	{
			Client.SlotsService.Interface.CashOut();
       	}
    
    	/// <summary>
    	/// Clears the bonus flag even when navigation is skipped. The lobby loader starts only if
    	/// back is enabled and a slot is playing; CloseScreen = this asks for this screen to be
    	/// closed as part of that start.
    	/// </summary>
    	public void ReturnToLobby()
    	{
    		isBonusGame = false;
    		if(isBackEnabled && Client.SlotsService.IsPlayingSlot)
    		{
				StartCoroutine(Client.Screens.StartScreen<QHSLobbyLoaderController>(new StartScreenParams(QHSLobbyLoaderController.AssetName, false, false, false) { CloseScreen = this } ));
    		}
    	}// ReturnToLobby    
    
    
    	/// <summary>
    	/// Payout keeps the bar in its paychart layout when the game allows it; otherwise the bar
    	/// animates to Hidden before help opens.
    	/// </summary>
    	public virtual void OnHelpButtonClicked()
    	{
    		if(Client.SlotsService.Interface.EnableDuringPaychartViewing)
    		{
    			StateChange(AnimationState.Payout);
    		}
    		else
    		{
    			StateChange(AnimationState.Hidden);
    		}
    
    		Client.SlotsService.Interface.ShowHelp();
       	}
    
    	public virtual void HandleOnPayoutNextPageClicked()
    	{
    		Client.Slots.Interface.NextHelpPage();
    	}
    
    	public virtual void HandleOnPayoutPrevPageClicked()
    	{
    		Client.Slots.Interface.PreviousHelpPage();
    	}
    
    	/// <summary>
    	/// Returns the bar to Idle before asking the interface to hide help.
    	/// </summary>
    	public virtual void HandleOnPayoutBackClicked()
    	{
    		StateChange(AnimationState.Idle);
    		Client.Slots.Interface.HideHelp();
    	}
    	
    	/// <summary>
    	/// Only the end of paychart viewing is handled here; the start is driven by
    	/// OnHelpButtonClicked.
    	/// </summary>
    	public virtual void OnPayoutWatchingChanged(bool watching)
    	{
    		if(!watching)
    		{
    			StateChange(AnimationState.Idle);
    		}
    	}
    
    	/// <summary>
    	/// Sets exactly one Animator bool to true, the one named after the requested state, and
    	/// every other state bool to false. For example, StateChange(Payout) sets Hidden=false,
    	/// Idle=false and Payout=true. The jackpot bar receives the same state name only while a
    	/// jackpot is active.
    	/// </summary>
    	protected virtual void StateChange(AnimationState state)
    	{
    		foreach (AnimationState aniState  in Enum.GetValues(typeof(AnimationState)))
    		{
    			if(aniState == state)
    			{
    				slotBarsAnimator.SetBool(aniState.ToString(), true);
    				if(Client.SlotsService.IsJackpotActiveForCurrentSlot())
    				{
    					StartCoroutine(JackpotSlotBarController.GotoAnimation(aniState.ToString()));
    				}
    			}
                else
                {
                    slotBarsAnimator.SetBool(aniState.ToString(), false);
                }
            }
        }
    
    	/// <summary>
    	/// Stops any auto-spinning before requesting a spin, so a tap during auto-spin ends it and
    	/// asks for a single spin.
    	/// </summary>
    	public virtual void OnSpinButtonClicked()
    	{
			Client.SlotsService.Interface.StopAutoSpinning();
			Client.SlotsService.Interface.Spin();
    	}
    
    	/// <summary>
    	/// Stop sends the same Spin call as the spin button, but only while the reels are Spinning
    	/// or RollingUp; in any other spin state the tap does nothing.
    	/// </summary>
    	public virtual void OnStopButtonClicked()
    	{
    		if((Client.SlotsService.Interface.SpinState == ISGSlotGameInterfaceSpinState.Spinning) ||
    		   (Client.SlotsService.Interface.SpinState == ISGSlotGameInterfaceSpinState.RollingUp))
    		{
				Client.SlotsService.Interface.Spin();
			}
    	}
    
    	/// <summary>
    	/// Holding spin starts auto-spinning only from Idle or RollingUp, never in the middle of a
    	/// spin.
    	/// </summary>
    	public virtual void OnSpinButtonHeld()
    	{
			if((Client.SlotsService.Interface.SpinState == ISGSlotGameInterfaceSpinState.Idle) ||
				(Client.SlotsService.Interface.SpinState == ISGSlotGameInterfaceSpinState.RollingUp))
    		{
 					Client.SlotsService.Interface.AutoSpin(-1);
			}
    	}
    
    	/// <summary>
    	/// Swaps the visible button to stop before asking the interface to end auto-spinning, which
    	/// leaves the stop button available for the spin in progress.
    	/// </summary>
    	public virtual void OnAutoSpinStopButtonClicked()
    	{
                autoSpinStopButton.gameObject.SetActive(false);
                autoSpinStopButton.interactable = false;
                spinButton.gameObject.SetActive(false);
                spinButton.interactable = false;
                stopButton.gameObject.SetActive(true);
                stopButton.interactable = true;
    
				Client.SlotsService.Interface.StopAutoSpinning();
    	}
    
    	protected virtual void OnPaylinesUpdated(int lines)
    	{
    		Log(string.Format("{0} OnPaylinesUpdated (lines: {1})", LOG_TAG, lines));
    
    		this.lines.SetTarget(lines);
    	}
    
    	protected virtual void OnTotalBetUpdated(long totalBet)
    	{
    		Log(string.Format("{0} OnTotalBetUpdated (totalBet: {1})", LOG_TAG, totalBet));
    
    		totalBets.SetTarget(totalBet);
    	}
    
    	/// <summary>
    	/// Ends auto-spinning and, through ChangeInteractableState(true), enables stop while
    	/// disabling the spin, info and bet buttons.
    	/// </summary>
    	protected void OnInsufficientFundsEvent(ISGSlotGameInterface slotInterface)
    	{
    		Log(string.Format("{0} OnInsufficientFundsEvent", LOG_TAG));
    
			Client.SlotsService.Interface.StopAutoSpinning();
    		ChangeInteractableState(true);
    	}
		
		/// <summary>
		/// Stop always gets the given value and every other button its opposite: true leaves only
		/// stop usable, while false unlocks the spin, info and bet buttons and locks stop.
		/// Visibility is not changed.
		/// </summary>
		private void ChangeInteractableState(bool interactable)
		{
			stopButton.interactable = interactable;
			spinButton.interactable = !interactable;
			infoButton.interactable = !interactable;
			decBetButton.interactable = !interactable;
			incBetButton.interactable = !interactable;
			maxBetButton.interactable = !interactable;
		}

    	protected virtual void OnPlayerBankrollChanged(long newBankroll)
    	{
    		bankroll.SetTarget(newBankroll);
    	}
    
    	/// <summary>
    	/// Unsubscribes first, then destroys the jackpot and promo bar objects; the null checks use
    	/// Unity's object comparison, so unassigned or already destroyed references are skipped.
    	/// </summary>
    	public void OnDestroy()
    	{
    		DeregisterListeners();
			if(JackpotSlotBarController != null)
			{
				Destroy(JackpotSlotBarController.gameObject);
			}
			if(PromoProgressBar != null)
			{
				Destroy(PromoProgressBar.gameObject);
			}
       	}
   	
        /// <summary>
        /// Starts from the base list and drops the daily bonus, promotion and must-update
        /// priorities so this screen does not report them as supported; List.Remove simply returns
        /// false for any priority the base list lacks.
        /// </summary>
        public override List<QHSPopupService.PopupPriority> SupportedPopups()
        {
            List<QHSPopupService.PopupPriority> supportedPopups = base.SupportedPopups();
            supportedPopups.Remove(QHSPopupService.PopupPriority.DailyBonus);
            supportedPopups.Remove(QHSPopupService.PopupPriority.Promotion);
       		supportedPopups.Remove(QHSPopupService.PopupPriority.MustUpdate);
            return supportedPopups;
        }
    
    	#endregion
	}
}
