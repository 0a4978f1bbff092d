/*
 * Runs one bonus wheel round as a coroutine. DoPlay attaches the view and fills each wedge's
 * credit value from the wheel feature data. It then idles, spins through DoSpin, marks the winning
 * wedge and claims the bonus from the server. It keeps the win effect on screen for at least
 * WinEffectTime, shows any claim error as a popup and hands control back to the lobby. DoSpin
 * stores the feature data in currentFeatureData, which OnSpinAnimStart later reads to tell the
 * stop animator where to land. When swipe is enabled in config, DoSpin waits for OnSwipeUp before
 * spinning.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Events;
using static RENNOTIA.Client.QHS.Analytics;
using System;

namespace RENNOTIA.Client.QHS
{
    [RequireComponent(
        typeof(QHSBonusWheelView)
    )]
    public class QHSBonusWheelViewController
        : QHSViewController<
            QHSBonusWheelViewModel,
            QHSBonusWheelView
        >
    {
		/// <summary>
		/// Set by OnSwipeUp and polled every frame by DoSpin while swipe mode is on.
		/// </summary>
		private bool swipeUP = false;

		[SerializeField]
		private GameObject swipeDirection;

		[SerializeField]
		private GameObject swipeHand;

		/// <summary>
		/// Holds the data passed to DoSpin so OnSpinAnimStart can read StopPosition. It is null
		/// until DoSpin has run.
		/// </summary>
		private QHSBonusWheelFeatureData currentFeatureData;

        #region Variables

        /// <summary>
        /// The enum names are passed as strings to the base GotoState, so they must match the state
        /// names that overload expects.
        /// </summary>
        protected enum State
        {
            Hidden,
            Idle,
            Result,
        }

        [SerializeField]
        private QHSWheelStopViewController m_stop;

        /// <summary>
        /// Wedges indexed by stop position: StopPosition from the server must be a valid index
        /// here, or DoPlay throws when it marks the winner.
        /// </summary>
        [SerializeField]
        private QHSBonusWheelWedgeViewController[] m_stops;

        /// <summary>
        /// Minimum time in seconds the win effect stays up, counted from the moment the winning
        /// wedge is set, including the server claim time.
        /// </summary>
        [SerializeField]
        private float m_winEffectTime;
        #endregion			


        #region Properties

        public QHSWheelStopViewController Stop
        {
            get { return m_stop; }
        }

        public QHSBonusWheelWedgeViewController[] Stops
        {
            get { return m_stops; }
        }

        public float WinEffectTime
        {
            get { return m_winEffectTime; }
        }

        #endregion


        #region Unity API
        private void Start()
        {
            // The second argument is true here and in the matching Stop call in DoPlay, so the
            // music started on Start is the one ended at the win.
            Client.Audio.Play("WheelMusic",true);
        }


		[SerializeField]
		private GameObject boostWheel;

		[SerializeField]
		private UnityEngine.UI.Text multiText;

		private string LastCollectDate;

        #endregion



        #region Methods

        /// <summary>
        /// Precondition: Client.AppData.WheelFeature must already hold this round's data, because
        /// the method reads it without fetching it.
        /// </summary>
        public IEnumerator DoPlay(RectTransform parent, QHSLobbyCollectController lobbyCollect)
        {
            //get wheel features
            Exception errorOnSubmit = null;
            AddTo(parent);

			swipeDirection.SetActive (Client.AppData.ConfigData.BonusWheel.swipe);
			swipeHand.SetActive (Client.AppData.ConfigData.BonusWheel.swipe);

            // The stop position, stop credits, bonus credits and last collect time are all taken
            // from this one snapshot.
            QHSBonusWheelFeatureData data = Client.AppData.WheelFeature;

			LastCollectDate = data.LastCollectTime;

            int stop = data.StopPosition;

			// Copies only as many values as both arrays hold: with 8 wedges and 10 stop points,
			// the last 2 points are ignored. With 10 wedges and 8 points, the last 2 wedges keep
			// their old values.
			for (int i = 0; i < data.StopPoints.Length && i < Stops.Length; i ++)
            {
                Stops[i].Model.CreditsModel.Value = data.StopPoints[i];
            }
            Client.Audio.Play("WheelIn",false);
            //start idle display
            yield return StartCoroutine(GotoState(State.Idle));

			yield return StartCoroutine(DoSpin (data));

			Client.Audio.Play("Win",false);
            //start win display
            Client.Audio.Stop("WheelMusic",true);
            Client.Audio.Play("WheelEnd",false);
            // Taken before the server call, so the claim's round-trip time counts toward
            // WinEffectTime.
            float startTime = Time.time;
            Stops[stop].CurrentState = QHSBonusWheelWedgeViewController.State.Win;

            // The success callback only reports analytics. A failure is stored and shown after the
            // effect wait, so it does not cut the win display short.
            yield return StartCoroutine(DoSubmitBonusToServer(response =>
            {
                Client.Analytics.ReportEvent(new QHSCoinsSourceUpSightEvent(CoinsSource.WheelOfFortune, data.BonusCredits, LastCollectDate));
            },
            e =>
            {
                errorOnSubmit = e;
            }));

            //show effects for min. effect duration
            while(Time.time - startTime < WinEffectTime)
            {
                //give effects some time to play instead of leaving immediately
                yield return null;
            }

            //end win display
            Stops[stop].CurrentState = QHSBonusWheelWedgeViewController.State.Idle;
            // Stops the win sound and shows an error popup. The wheel still closes and the lobby
            // is still notified below.
            if (errorOnSubmit != null)
            {
                Client.Audio.Stop("Win", false);
                Client.Popups.AddPopup(
                QHSPopupService.PopupPriority.Error,
                QHSPopupService.Templates.GenerateExceptionPopup(errorOnSubmit),
                null,
                null,
                false,
                false
                );
            }
            Client.Audio.Play("WheelOut",false);
            // Runs on both success and error, so the lobby always gets control back once the
            // coroutine finishes.
            lobbyCollect.CloseWheel();
        }

        /// <summary>
        /// Converts the enum to its name and waits on the base class's string-based state change.
        /// </summary>
        protected virtual IEnumerator GotoState(State state)
        {
            yield return StartCoroutine(GotoState(state.ToString()));
        }
        protected virtual void AddTo(RectTransform parent)
        {
            // Passing false keeps the view's local layout rather than its world position. Moving
            // it to the last sibling draws it above the parent's other children.
            View.transform.SetParent(parent, false);
            View.transform.SetAsLastSibling();
        }

        protected virtual IEnumerator DoSpin(
            QHSBonusWheelFeatureData data
        ) {

			currentFeatureData = data;

			if (!Client.AppData.ConfigData.BonusWheel.swipe) {
				//do spin
				Client.Audio.Play("WheelStartSpin",false);
				yield return StartCoroutine(GotoState(State.Result));
			} else {
				// Reset before waiting so that a swipe made before this point does not start the
				// spin.
				swipeUP = false;
				// Checks once per frame until OnSwipeUp sets the flag. If it is never called, the
				// coroutine waits forever.
				while (!swipeUP) {

					yield return null;
				}
				Client.Audio.Play("WheelStartSpin",false);
				yield return StartCoroutine(GotoState(State.Result));
			}
		}


		/// <summary>
		/// Meant to be hooked to the swipe gesture; it has effect only while DoSpin is waiting.
		/// </summary>
		public void OnSwipeUp() {
			swipeUP = true;
		}


		/// <summary>
		/// Reads currentFeatureData, so it must be called after DoSpin has started; earlier it
		/// would dereference null. Setting Stop pushes the landing position into the stop animator.
		/// </summary>
		public void OnSpinAnimStart() {
			Stop.Stop = currentFeatureData.StopPosition;
		}

        /// <summary>
        /// Sends the collect request for the current player ID and waits for it to finish.
        /// onSuccess is called without a null check. onError is optional: when it is null, the
        /// exception is logged instead.
        /// </summary>
        protected virtual IEnumerator DoSubmitBonusToServer(UnityAction<QHSHourlyBonusClaimResponse> onSuccess, UnityAction<Exception> onError)
        {
            yield return StartCoroutine(Client.ServerService.DoSend<QHSHourlyBonusClaimResponse>(
                new QHSBonusWheelCollectRequest(Client.Account.PlayerInfo.ID),
                null,
                response=>{
                    onSuccess(response);
                },
                null,
                e =>
                {
                    if (onError != null)
                    {
                        onError(e);
                    }
                    else
                    {
                        LogException(e);
                    }
                }
            ));            
        }
        #endregion

    }
}
