/*
 * Runs the lobby's wheel-bonus button and its two wheel boosts. When the wheel feature's end time
 * in the app data is still ahead, a waiting panel shows a one-second countdown. When it has
 * passed, the collect button shows instead, and a click plays the bonus wheel in a coroutine.
 * Awake, OnEnable and each hourly-bonus claim response recompute the remaining seconds from that
 * end time. Progressive-reward updates switch the multiplier and time-boost animations on and
 * start a timer for each. When a boost timer runs out, it asks the rewards service for a fresh
 * list.
 */
using System;
using System.Collections;
using System.Timers;
using RENNOTIA.Client.QHS;
using RENNOTIA.Client.QHS.Services;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
    public class QHSLobbyCollectController : QHSViewController, IQHSProgressiveReward
    {
        /// <summary>
        /// Used only to pause the lobby music while the app is paused and resume it afterwards.
        /// </summary>
        public QHSLobbyController Lobby;
        public Animator lobbyAnimator;
        public RectTransform WheelBonusPanel;
        public string WheelBonusAssetName;

        /// <summary>
        /// Invoked after the wheel object is activated and before its play coroutine starts; the
        /// finished event follows once that coroutine ends, just before the wheel is hidden again.
        /// </summary>
        public UnityEvent OnBonusStarted;
        public UnityEvent OnBonusFinihsed;

        public GameObject waitingPanel;
        public Button collectPanel;
        public QHSTimer TimerView;

        enum State
        {
            Collectable,
            Uncollectable
        }
        private System.Timers.Timer WheelBonusTimer;
        /// <summary>
        /// Seconds left on the visible countdown. CountdownCollectTimer lowers it by one each
        /// second, and OnApplicationPause also subtracts the time spent paused, so the countdown
        /// catches up after the app comes back.
        /// </summary>
        private double waitingTime;
        /// <summary>
        /// Keeps its default value until the first pause, which lets a resume with no recorded
        /// pause be ignored.
        /// </summary>
        private DateTime timeOfPause;
        private Coroutine countdownRoutine;

        [SerializeField] private GameObject WheelBonus;
        private bool[] stopReward = new bool[2];
        private bool isFirstRun = true;
        private QHSBonusWheelViewController BonusWheelController;

        [SerializeField] private QHSTimer multiWheelTimer;
        [SerializeField] private Text multiWheelNumber;
        [SerializeField] private QHSTimer timeBoostTimer;
        [SerializeField] private Animator boostWheelAnimator;


        protected override void Awake()
        {
            base.Awake();
            BonusWheelController = WheelBonus.GetComponent<QHSBonusWheelViewController>();

            // Goes negative once the end time has passed; that case creates no timer and shows the
            // collect button.
            TimeSpan remainingTimeSpan = (Client.AppData.WheelFeature.EndTime - DateTime.Now);
            double remainingSeconds = remainingTimeSpan.TotalSeconds;
            OnWheelFeatureUpdated(remainingSeconds);
            AddViewEventListeners();
            OnProgressiveRewardReceived(new QHSUpdateProgressiveRewardsEvent(Client.Get<QHSMissionsAndRewardsService>().GetCurrentProgressiveRewards()));
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus)
            {
                timeOfPause = DateTime.Now;
            }
            else
            {
                // The cast drops partial seconds, so a 90.7 second pause removes 90 from the
                // countdown.
                if (timeOfPause != default(DateTime))
                    waitingTime -= (int)(DateTime.Now - timeOfPause).TotalSeconds;
            }

            Lobby.ToggleBackgroundMusic(!pauseStatus);
        }

        private void OnDestroy()
        {
            RemoveViewEventListeners();
        }

        /// <summary>
        /// Listeners come off on disable and go back on in OnEnable, so a hidden lobby does not
        /// react to bonus-claim responses; OnEnable also restarts the countdown that hiding stopped.
        /// </summary>
        private void OnDisable()
        {
            RemoveViewEventListeners();
        }

        private void OnEnable()
        {
            AddViewEventListeners();
            OnWheelFeatureUpdated((Client.AppData.WheelFeature.EndTime - DateTime.Now).TotalSeconds);
        }

        private void OnWheelFeatureUpdated(double time)
        {
            double remainingSeconds = time;

            // Any earlier timer is stopped and disposed, so each call leaves at most one timer
            // alive.
            if (WheelBonusTimer != null)
            {
                WheelBonusTimer.Stop();
                WheelBonusTimer.Close();
                WheelBonusTimer = null;
            }

            // Zero or a negative value means the wheel is ready, so no timer is created.
            if (remainingSeconds > 0)
            {
                WheelBonusTimer = new System.Timers.Timer(remainingSeconds);
                WheelBonusTimer.Elapsed += OnWheelFeatureTimerExpired;
            }

            SetupWheelBonus(time, remainingSeconds);
        }

        private void OnWheelFeatureTimerExpired(System.Object source, ElapsedEventArgs e)
        {
            OnWheelFeatureUpdated(0);
        }

        private void SetupWheelBonus(double time, double secondsFromNow)
        {
            if (secondsFromNow > 0)
            {
                waitingPanel.SetActive(true);
                collectPanel.gameObject.SetActive(false);

                // The display shows whole seconds: 125.8 remaining shows as 125.
                TimerView.SetTime((int)time);

                // The old countdown is stopped first. Two running coroutines would both decrement
                // waitingTime and count down twice as fast.
                if (countdownRoutine != null)
                    StopCoroutine(countdownRoutine);
                countdownRoutine = StartCoroutine(CountdownCollectTimer(time, secondsFromNow));
            }
            else
            {
                waitingPanel.SetActive(false);
                collectPanel.gameObject.SetActive(true);
            }
        }

        private IEnumerator CountdownCollectTimer(double time, double secondsFromNow)
        {
            // Restarts from the full value on each call. With time 3.5 the loop runs four
            // one-second waits (3.5, 2.5, 1.5, 0.5, then -0.5) before it exits.
            waitingTime = time;
            while (waitingTime > 0)
            {
                yield return new WaitForSeconds(1);
                waitingTime--;
            }
            // Passing zero selects the branch that hides the waiting panel and shows the collect
            // button.
            SetupWheelBonus(time, 0.0);
        }

        public void HandleCollectButtonClicked()
        {
            // Stays disabled until CloseWheel turns it back on, so repeated clicks cannot start a
            // second wheel.
            collectPanel.interactable = false;
            lobbyAnimator.SetBool("CollectOn", true);
            Client.Analytics.ReportEvent(new QHSCollectBonusWheelClickedUpSightEvent());

            StartCoroutine(DoPlayWheelBonus());
        }

        /// <summary>
        /// Undoes the button and animator changes made by HandleCollectButtonClicked and starts the
        /// lobby music again.
        /// </summary>
        public void CloseWheel()
        {
            collectPanel.interactable = true;
            lobbyAnimator.SetBool("CollectOn", false);

            Client.Audio.Play("LobbyMusic", true);

        }
        private IEnumerator DoPlayWheelBonus()
        {
            WheelBonus.SetActive(true);
            OnBonusStarted.Invoke();
            // Waits for the wheel controller's own play coroutine to finish, passing this
            // controller to it.
            yield return StartCoroutine(BonusWheelController.DoPlay(WheelBonusPanel, this));
            OnBonusFinihsed.Invoke();
            WheelBonus.SetActive(false);
        }

        private void AddViewEventListeners()
        {
            Add<QHSHourlyBonusClaimResponse>(OnHourlyBonusClaimResponse);
            Add<QHSUpdateProgressiveRewardsEvent>(OnProgressiveRewardReceived);
        }

        private void RemoveViewEventListeners()
        {
            Remove<QHSHourlyBonusClaimResponse>(OnHourlyBonusClaimResponse);
            Remove<QHSUpdateProgressiveRewardsEvent>(OnProgressiveRewardReceived);
        }

        /// <summary>
        /// A claim moves the wheel's end time in the app data, so the countdown is rebuilt from the
        /// new value.
        /// </summary>
        private void OnHourlyBonusClaimResponse(QHSHourlyBonusClaimResponse response)
        {
            TimeSpan remainingTimeSpan = (Client.AppData.WheelFeature.EndTime - DateTime.Now);
            double remainingSeconds = remainingTimeSpan.TotalSeconds;
            OnWheelFeatureUpdated(remainingSeconds);
        }
        /// <summary>
        /// Each update lists every boost still running, so the ones not listed stop.
        /// </summary>
        private void OnProgressiveRewardReceived(RENNOTIA.Client.QHS.Services.QHSUpdateProgressiveRewardsEvent evt)
        {
            // False clears both boost flags without asking the service for rewards; otherwise
            // every incoming update would trigger another request.
            OnStoptMultiWheelReward(false);
            OnStopTimBoostWheelReward(false);
            if (evt.RewardData == null)
            {
                return;
            }
            foreach (QHSRewardData reward in evt.RewardData)
            {
                if (reward.Type == QHSRewardData.RewardType.bonus_wheel_win_multiplier)
                {
                    OnStartMultiWheelReward(reward);
                }
                else if (reward.Type == QHSRewardData.RewardType.bonus_wheel_time_boost)
                {
                    OnStartTimBoostWheelReward(reward);
                }
            }
        }

        private void OnStartMultiWheelReward(QHSRewardData data)
        {
            // When the multiplier's time runs out, the callback clears its flag and, through the
            // default argument, requests new progressive rewards.
            multiWheelTimer.SetTime((long)data.SecondsLeft, () =>
            {
                OnStoptMultiWheelReward();
            });
            // A WinValue of 2 shows as "X2".
            multiWheelNumber.text = string.Format("X{0}", data.WinValue);
            boostWheelAnimator.SetBool("BoostMulti", true);
            return;
        }

        private void OnStoptMultiWheelReward(bool getNewRewards = true)
        {
            Log("Bonus Wheel Button - GetNewProgressiveRewards");
            boostWheelAnimator.SetBool("BoostMulti", false);
            if (getNewRewards)
            {
                Client.Get<QHSMissionsAndRewardsService>().GetNewProgressiveRewards();
            }
        }

        private void OnStartTimBoostWheelReward(QHSRewardData data)
        {
            // The expiry callback works the same as the multiplier's: it clears the flag and
            // requests new progressive rewards.
            timeBoostTimer.SetTime((long)data.SecondsLeft, () =>
            {
                OnStopTimBoostWheelReward();
            });
            boostWheelAnimator.SetBool("BoostTimer", true);
        }

        private void OnStopTimBoostWheelReward(bool getNewRewards = true)
        {
            Log("Time Boost Wheel Button - GetNewProgressiveRewards");
            boostWheelAnimator.SetBool("BoostTimer", false);
            if (getNewRewards)
            {
                Client.Get<QHSMissionsAndRewardsService>().GetNewProgressiveRewards();
            }
        }


    }
}
