/*
 * Drives the lucky chest bar. It loads the mission from QHSMissionsAndRewardsService into
 * currentMissionData, and MissionManage picks texts, tooltip handlers and an animator state from
 * the mission status. A mission update event replaces the mission, and the tooltip event toggles
 * the text bubble. isInit separates a fresh setup, which jumps to idle states with Play and
 * unanimated progress, from a live update, which uses triggers and animated progress. A completed
 * mission starts a claim countdown that triggers CollectFail unless OnCollectClick stops it first.
 */
using static RENNOTIA.Client.QHS.Analytics;
using System;
using System.Xml.Serialization;
using RENNOTIA.Client.QHS;
using RENNOTIA.Client.QHS.Services;
using UnityEngine;
using System.Collections;
using Facebook;
using UnityEngine.UI;
using UnityEngine.Events;

#region QHSUpdateLuckyChestOpenTooltipEvent-------------------------------------------------

/// <summary>
/// Parameterless event broadcast by the introduction popup when its exit ends; this bar answers it
/// by toggling its text bubble.
/// </summary>
public class QHSUpdateLuckyChestOpenTooltipEvent : UnityEvent {}

#endregion QHSUpdateLuckyChestOpenTooltipEvent----------------------------------------


public class QHSLuckyChestBarController : QHSViewController
{
    #region Constants

    private const string LOG_TAG = "MissionsAndRewards LuckyChestBar - ";

    public const string AssetName = "LuckyChest";

    #endregion

    #region Serialized Fields

    [SerializeField] private QHSTimer qhsTimer;
    [SerializeField] private string percentChars;

    [Header("UI transforms", order = 0)] 
    [SerializeField] private Transform     coolDownUI;
    [SerializeField] private Transform     onProgressUI;
    [SerializeField] private Transform     timerBG;
    [SerializeField] private Transform     percentBG;
    [SerializeField] private Transform     infoBG;
    [SerializeField] private Transform     TextBubble;
    [SerializeField] private Transform     TextBubbleButton;

    [Header("Progress", order = 1)]
    [SerializeField] private QHSProgressableText progresstText;
    [SerializeField] private QHSProgressableImage   progressImage;

    [Header("MissionText", order = 2)]
    [Space(5, order = 3)] 
    [Header("contains buttons", order = 4)]
    [SerializeField] private Text buttonMissionTitleText;
    [SerializeField] private Text buttonMissionMassageText;
    [SerializeField] private Text buttonMissionText;
    [SerializeField] private UnityEngine.UI.Button missionButton;
    [SerializeField] private UnityEngine.UI.Button chestInfoButton;
    
    [Header("dosent contains buttons", order = 5)]
    [SerializeField] private Text missionTitleText;
    [SerializeField] private Text missionText;
    #endregion

    #region Anim Trigger

    [SerializeField] private Animator anim;

    #endregion

    #region Components

    #endregion

    #region Unity Contrilled Variables

    /// <summary>
    /// Whether the mission tooltip is open; openTextBubble flips it and ResetAllTriggers clears it.
    /// </summary>
    private bool isInfoOpen = false;
    /// <summary>
    /// True from OnEnable until the first mission update event; while it is true, states are
    /// entered with Play and progress is set without animation.
    /// </summary>
    private bool isInit     = false;
    /// <summary>
    /// Set in Start so OnEnable runs Init only on a re-enable; the first OnEnable comes before
    /// Start, which then runs Init itself.
    /// </summary>
    private bool isStarted  = false;

    /// <summary>
    /// Show and hide handlers for the tooltip. SetButtonsSettings fills them for the with-button or
    /// without-button layout, and MissionCompleted and OnDisable empty them.
    /// </summary>
    private UnityEvent  displayingMissionTooltip = new UnityEvent();
    private UnityEvent  hidingMissionTooltip     = new UnityEvent();
    /// <summary>
    /// The claim countdown, kept so OnCollectClick can stop it.
    /// </summary>
    private Coroutine   runningCoroutine = null;

    private QHSMissionData currentMissionData;

    #endregion

    #region Unity Events

    protected override void Awake()
    {
        base.Awake();
        anim.SetTrigger("LuckyChestEnter");
    }

    private void OnEnable()
    {
        Add<QHSUpdateLuckyChestMissionEvent>(OnMissionUpdateEvent);
        Add<QHSUpdateLuckyChestOpenTooltipEvent>(OnTooltipUpdateEvent);
        anim.SetTrigger("DirectlyIdle");
        isInit = true;

        if (isStarted) Init();   
    }

    void Start()
    {
        isStarted = true;
        Init();
    }

    #endregion

    #region Public API Methods

    #endregion

    #region Local Methods

    /// <summary>
    /// Takes the mission straight from the service, while OnMissionUpdateEvent takes it from the
    /// event.
    /// </summary>
    void Init()
    {
        Log(string.Format("{0} Init", LOG_TAG));
        currentMissionData = Client.Get<QHSMissionsAndRewardsService>().GetCurrentLuckyChestMission();

        MissionManage();
    }

    void OnMissionUpdateEvent(QHSUpdateLuckyChestMissionEvent response)
    {
        Log(string.Format("{0} OnMissionUpdateEvent", LOG_TAG));

        // Cleared before MissionManage so this pass and every later one animate; only OnEnable
        // sets it again.
        isInit = false;
        currentMissionData = response.MissionData;

        MissionManage();
    }

    void OnTooltipUpdateEvent(QHSUpdateLuckyChestOpenTooltipEvent response)
    {
        Log(string.Format("{0} OnTooltipUpdateEvent", LOG_TAG));

        openTextBubble();
    }

    /// <summary>
    /// The first button, if there is one, decides the layout: its text goes on the button variant
    /// and a click runs each of its actions in order; without buttons the plain variant is used.
    /// </summary>
    void SetButtonsSettings()
    {
        Log(string.Format("{0} SetButtonsSettings", LOG_TAG));

        if (currentMissionData.Buttons != null && currentMissionData.Buttons.Count > 0)
        {
            SetMissionText(currentMissionData.Title, currentMissionData.Message, currentMissionData.Buttons[0].Text);

            // Listeners are cleared first so repeated calls leave a single click handler.
            missionButton.onClick.RemoveAllListeners();
            // The lambda reads currentMissionData at click time, so it acts on whichever mission
            // is current then.
            missionButton.onClick.AddListener(() =>
            {
                foreach (var action in currentMissionData.Buttons[0].Actions)
                {
                    RunButtonActions(action);
                }
            });

            displayingMissionTooltip.AddListener(openMissionTooltipWithButton);
            hidingMissionTooltip.AddListener(CloseMissionTooltipWithButton);
        }
        else
        {
            SetMissionText(currentMissionData.Title, currentMissionData.Message);
            
            displayingMissionTooltip.AddListener(openMissionTooltipWithoutButton);
            hidingMissionTooltip.AddListener(CloseMissionTooltipWithoutButton);
        }

        // Re-enabled on every pass; the completed case disables it again, because MissionCompleted
        // runs after this.
        chestInfoButton.interactable = true;
    }

    void MissionManage()
    {
        // Reads currentMissionData without a check, so the service must hold a mission before Init
        // runs.
        Log(string.Format("{0} MissionManage Status {1}", LOG_TAG, currentMissionData.Status));
    
        SetButtonsSettings();

        switch (currentMissionData.Status)
        {
            case QHSMissionData.MissionStatus.new_mission:
                // An UpdatedCoolDown of -1 starts the mission at once; any other value runs the
                // cooldown timer first and creates the mission when the timer ends.
                if (currentMissionData.UpdatedCoolDown == -1)
                {
                    CreateNewMission();
                }
                else
                {
                    CreateCoolDown(() =>
                    {
                        CreateNewMission();
                    });
                }
                break;
            
            case QHSMissionData.MissionStatus.in_progress:
                UpdateCurrentMission();
                break;

            case QHSMissionData.MissionStatus.completed:                
                MissionCompleted();                                               
                break;

            // An expired mission leaves the bar as it is.
            case QHSMissionData.MissionStatus.expired:
                break;
            case QHSMissionData.MissionStatus.hidden:
                anim.SetTrigger("Hide");
                break;
        }
    }

    void CreateNewMission()
    {
        Log(string.Format("{0} CreateNewMission", LOG_TAG));

        SetMissionText(currentMissionData.Title, currentMissionData.Message);

        ResetUI();

        // The countdown has an empty finish callback, so reaching zero changes nothing here.
        qhsTimer.SetTime((long)currentMissionData.UpdatedSecondsLeft, () => {});
        SetCreateNewMissionAnimator();
    }

    void CreateCoolDown(UnityAction callback = null)
    {
        Log(string.Format("{0} CreateCoolDown", LOG_TAG));
       
        string title   = "Cooldown Time";
        string message = "Your next chest will be ready when the timer ends";

        SetMissionText(title, message);

        ResetUI();

        // When the cooldown ends, cooldownExit is triggered before the callback, so
        // CreateNewMission then resets texts and progress.
        qhsTimer.SetTime((long)currentMissionData.UpdatedCoolDown, () =>{
            anim.SetTrigger("cooldownExit");
            
            if (callback != null)
            {
                callback();
            }
        });
        
        SetCreateCoolDownAnimator();
    }

    void MissionCompleted()
    {
        chestInfoButton.interactable = false;

        Log(string.Format("{0} MissionCompleted", LOG_TAG));

        // No tooltip can open while a reward waits to be collected.
        displayingMissionTooltip.RemoveAllListeners();                                   //unActiveTooltip
        hidingMissionTooltip.RemoveAllListeners();

        // A fresh setup plays the collect state directly with unanimated progress; after a live
        // update the progress animates first and the collect button enters in its callback.
        if (isInit)
        {
            ResetAllTriggers();
            anim.Play("CollectIdle");
            progressImage.SetProgress(currentMissionData.CurrentValue / currentMissionData.TargetValue,null, false);
            // After UpdatedClaimSecondsLeft seconds without a collect click, ClaimRewardFail
            // triggers CollectFail.
            runningCoroutine = StartCoroutine(ClaimDurationTimeCount((float)currentMissionData.UpdatedClaimSecondsLeft, ClaimRewardFail));
        }
        else
        {
            // Stopped so the mission timer cannot fire while the collect state shows.
            qhsTimer.StopTimer();

            SetPrecentage(() =>
            {   
                anim.SetTrigger("completeEnter");//show collect button
                runningCoroutine =  StartCoroutine(ClaimDurationTimeCount((float)currentMissionData.UpdatedClaimSecondsLeft, ClaimRewardFail));
            });
        }

    }

    void ClaimRewardFail()
    {
        anim.SetTrigger("CollectFail");
    }

    void UpdateCurrentMission()
    {
        Log(string.Format("{0} UpdateCurrentMission", LOG_TAG));

        if (isInit)
        {
            SetPrecentage(null, false);
        }
        else
        {
            SetPrecentage();
        }
    }

    /// <summary>
    /// A fresh setup plays NewMissionIdle or Idle depending on ShowInfoButton; a live update only
    /// triggers infoEnter when the info button should show.
    /// </summary>
    void SetCreateNewMissionAnimator()
    {
        if (isInit)
        {
            if (currentMissionData.ShowInfoButton)
            {
                anim.Play("NewMissionIdle");
            }
            else
            {
                anim.Play("Idle");
            }
        }
        else
        {
            if (currentMissionData.ShowInfoButton)
            {
                anim.SetTrigger("infoEnter");
            }
        }
    }

    void SetCreateCoolDownAnimator()
    {
        if (isInit)
        {
            anim.Play("ChestCoolDownIdle");
        }
        else
        {
            anim.SetTrigger("cooldownEnter");
        }
    }

    /// <summary>
    /// Unknown action names are ignored. playSlot needs a slot_id param that int.Parse can read,
    /// and sendCoins acts only for Facebook logins.
    /// </summary>
    void RunButtonActions(QHSButtonActionData buttonActionData)
    {
        Log(string.Format("{0} RunButtonActions", LOG_TAG));

        switch (buttonActionData.Name)
        {
            case "playSlot":
                
                string slotID;
                if (buttonActionData.ParamsDic.TryGetValue("slot_id", out slotID))
                {
                    Client.SlotsService.StartCoroutine(Client.SlotsService.StartSlot(int.Parse(slotID), false));
                }
                else
                {
                    string str = string.Format("No slot ID found in button params");
                    Exception ex = new Exception(str);
                    LogException(ex);
                    Client.Monitor.LogHandledException(ex);
                }
                break;
            case "sendCoins":
                if (Client.Account.PlayerInfo.LoginMethod == LoginMethod.Facebook)
                {
                    Client.SocialService.SendGifts(SocialSource.Mission);
                }
                break;
            default:
                break;
        }
    }

    void ResetUI()
    {
        Log(string.Format("{0} ResetUI", LOG_TAG));

        progresstText.ResetProgress();
        progressImage.ResetProgress();
    }

    /// <summary>
    /// Progress is CurrentValue over TargetValue. Only the image gets the callback, so it fires
    /// when the image's fill finishes.
    /// </summary>
    void SetPrecentage(UnityAction callback = null, bool animate = true)
    {
        float percent = currentMissionData.CurrentValue / currentMissionData.TargetValue;
        progressImage.SetProgress(percent, callback, animate);
        progresstText.SetProgress(percent, null, animate);

    }

    /// <summary>
    /// Fills the plain tooltip texts; any Text that is not assigned is skipped.
    /// </summary>
    void SetMissionText(string title, string msg)
    {
        if (missionTitleText != null)
        {
            missionTitleText.text = title;
        }

        if (missionText != null)
        {
            missionText.text = msg;
        }
    }

    /// <summary>
    /// Button-layout overload; btnText is the label of the first mission button.
    /// </summary>
    void SetMissionText(string title, string msg, string btnText)
    {
        if (buttonMissionTitleText != null)
        {
            buttonMissionTitleText.text = title;
        }

        if (buttonMissionMassageText != null)
        {
            buttonMissionMassageText.text = msg;
        }

        if (buttonMissionText != null)
        {
            buttonMissionText.text = btnText;
        }
    }

    #endregion

    #region AnimEvents

    /// <summary>
    /// The first info click clears ShowInfoButton on currentMissionData before toggling the bubble.
    /// </summary>
    public void OnInfoClick()
    {
        Log(string.Format("{0} OnInfoClick", LOG_TAG));

        if (currentMissionData.ShowInfoButton)
        {
            MarkInfoButtonShown();
        }

        openTextBubble();
    }

    void ReportMissionImpression()
    {
        Client.Analytics.ReportEvent(new QHSLuckyChestMissionImpressionEvent());
    }

    void ReportRewardCollectClick()
    {
        Client.Analytics.ReportEvent(new QHSLuckyChestRewardCollectClickEvent(MissionType.luckyChest));
    }

    /// <summary>
    /// Opening reports an impression, triggers infoExit and invokes whichever show handler
    /// SetButtonsSettings registered; the next call hides. After MissionCompleted no handlers
    /// remain, so only the flag and infoExit change.
    /// </summary>
    void openTextBubble()
    {
        Log(string.Format("{0} openTextBubble isInfoOpen {1}", LOG_TAG, isInfoOpen));

        if (!isInfoOpen)
        {
            ReportMissionImpression();

            anim.SetTrigger("infoExit");
            displayingMissionTooltip.Invoke();
            
            isInfoOpen = true;
        }
        else
        {
            hidingMissionTooltip.Invoke();
            isInfoOpen = false;
        }
    }
    
    void MarkInfoButtonShown()
    {
        Log(string.Format("{0} MarkInfoButtonShown", LOG_TAG));

        currentMissionData.ShowInfoButton = false;
    }
    
    void openMissionTooltipWithButton()
    {
        Log(string.Format("{0} openMissionTooltipWithButton", LOG_TAG));
        anim.SetTrigger("buttonTooltipEnter");
    }

    void CloseMissionTooltipWithButton()
    {
        Log(string.Format("{0} CloseMissionTooltipWithButton", LOG_TAG));
        anim.SetTrigger("buttonTooltipExit");
    }

    void openMissionTooltipWithoutButton()
    {
        Log(string.Format("{0} openMissionTooltipWithoutButton", LOG_TAG));
        anim.SetTrigger("tooltipEnter");
    }

    void CloseMissionTooltipWithoutButton()
    {
        Log(string.Format("{0} CloseMissionTooltipWithoutButton", LOG_TAG));
        anim.SetTrigger("tooltipExit");
    }
    
    /// <summary>
    /// Stops auto spin and the claim countdown so CollectFail cannot fire, then triggers
    /// completeExit.
    /// </summary>
    public void OnCollectClick()
    {
        Log(string.Format("{0} OnCollectClick", LOG_TAG));

        Client.SlotsService.Interface.StopAutoSpinning();
        ReportRewardCollectClick();

        Client.SlotsService.Interface.StopAutoSpinning();

        StopCoroutine(runningCoroutine);
        anim.SetTrigger("completeExit");
    }

    /// <summary>
    /// Only asks the service to claim the rewards.
    /// </summary>
    public void ClaimRewards()
    {
        Log(string.Format("{0} ClaimRewards", LOG_TAG));
        Client.Get<QHSMissionsAndRewardsService>().ClaimLuckyChestRewards();
    }

    #endregion
    
    #region Coroutines

    /// <summary>
    /// Waits the claim time in scaled seconds, then runs the callback if one was given.
    /// </summary>
    IEnumerator ClaimDurationTimeCount(float time, UnityAction callback = null)
    {
        Log(string.Format("{0} ClaimDurationTimeCount", LOG_TAG));

        yield return new WaitForSeconds(time);
        if (callback != null)
        {
            callback();
        }
    }

    #endregion

    #region DeprecatedMethods

    void ResetInfo()
    {
        isInfoOpen  = false;
    }

    #endregion

    /// <summary>
    /// Clears every trigger the bar sets so none still pending fires after a direct Play, and marks
    /// the tooltip closed.
    /// </summary>
    void ResetAllTriggers()
    {
        anim.ResetTrigger("tooltipEnter");
        anim.ResetTrigger("tooltipExit");
        
        anim.ResetTrigger("infoEnter");
        anim.ResetTrigger("infoExit");
        
        anim.ResetTrigger("completeEnter");
        anim.ResetTrigger("completeExit");
        
        anim.ResetTrigger("cooldownEnter");
        anim.ResetTrigger("cooldownExit");
        
        anim.ResetTrigger("Exit");
        
        anim.ResetTrigger("buttonTooltipEnter");
        anim.ResetTrigger("buttonTooltipExit");
        
        anim.ResetTrigger("LuckyChestEnter");
        anim.ResetTrigger("DirectlyIdle");
        
        anim.ResetTrigger("CollectFail");
        
        anim.ResetTrigger("Hide");
        
        isInfoOpen  = false;
    }

    #region Handling

    /// <summary>
    /// Undoes OnEnable's subscriptions and drops the tooltip handlers, which SetButtonsSettings
    /// rebuilds when Init runs on re-enable.
    /// </summary>
    private void OnDisable()
    {
        qhsTimer.StopTimer();
        displayingMissionTooltip.RemoveAllListeners();
        hidingMissionTooltip.RemoveAllListeners();

        Remove<QHSUpdateLuckyChestMissionEvent>(OnMissionUpdateEvent);
        Remove<QHSUpdateLuckyChestOpenTooltipEvent>(OnTooltipUpdateEvent);
    }

    #endregion

}
