/*
 * A debug panel for sending server requests by hand. Awake initializes the client from a config
 * asset and builds one request object per endpoint from the serialized player and game ids or the
 * device UUID. Start waits for the client load and then logs credit changes. OnGUI draws one
 * button per request in rows of six. A press sends that request and stores it in Current, which
 * disables every button until the success or error callback clears it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
    public class QHSServerServiceRequestBoard : QHSMonoBehaviour
    {
        [SerializeField]
        private TextAsset m_config;

        #region Players

        /// <summary>
        /// Serialized ids, editable in the inspector. Awake passes them to the request
        /// constructors, and OnGUI passes Player to each spin request.
        /// </summary>
        [SerializeField]
        private int Player = 42;

        [SerializeField]
        private int Game = 1;

        #endregion

        #region Access

        private TextAsset Config { get { return m_config; } }

        /// <summary>
        /// The request waiting for a reply, or null when idle. OnGUI enables the buttons only while
        /// this is null.
        /// </summary>
        private ISGServerRequest Current { get; set; }

        private QHSBonusWheelCollectRequest BonusWheelCollect { get; set; }

        private QHSStatusRequest Status { get; set; }

        private QHSGameLoadRequest GameLoad { get; set; }

        private QHSGameSettingsRequest GameSettings { get; set; }

        private QHSLobbyRequest Lobby { get; set; }

        private QHSFacebookLoginRequest FacebookLogin { get; set; }

        private QHSEmailLoginRequest EmailLogin { get; set; }

        private QHSGuestLoginRequest GuestLogin { get; set; }

        private QHSPlayerInfoRequest PlayerInfo { get; set; }

        private QHSPromotionCubeRequest PromotionCube { get; set; }

        private QHSSpecialOfferRequest SpecialOffer { get; set; }

        #endregion

        #region Functions

        protected override void Awake()
        {
            // Runs before the request constructors below, which read Client.Device.UUID.
            SGClient<QHSClient>.Initialize(Config);

            base.Awake();

            BonusWheelCollect = new QHSBonusWheelCollectRequest(Player);
            Status = new QHSStatusRequest();
            GameLoad = new QHSGameLoadRequest(Player, Game);
            GameSettings = new QHSGameSettingsRequest(Client.Device.UUID);
            Lobby = new QHSLobbyRequest(Player);
            FacebookLogin = new QHSFacebookLoginRequest(Client.Device.UUID);
            EmailLogin = new QHSEmailLoginRequest();
            GuestLogin = new QHSGuestLoginRequest(Client.Device.UUID);
            PlayerInfo = new QHSPlayerInfoRequest(Player);
            PromotionCube = new QHSPromotionCubeRequest(Player);
            SpecialOffer = new QHSSpecialOfferRequest(Player);
        }

        protected virtual IEnumerator Start()
        {
            // The credit listener is added only after DoLoad(true) has finished.
            yield return StartCoroutine(Client.DoLoad(true));
            Client.Account.PlayerInfo.OnCreditChanged.AddListener(OnPlayerCreditsUpdated);
        }

        protected virtual void OnGUI()
        {
            var count = 0;
            GUI.enabled = Current == null;

            Client.Device.BeginDPIScaledGUI();

            GUILayout.BeginHorizontal();
            // Built anew on every OnGUI call, so it carries the current TotalLifetimeSpins.
            var spinRequest = new QHSSpinRequest(Player, 249, 1000, 2000, 10, Client.Account.PlayerInfo.TotalLifetimeSpins);

            count = RequestButton<QHSServerResponse>(BonusWheelCollect, count);
            count = RequestButton<QHSServerResponse>(Status, count);
            count = RequestButton<QHSGameLoadResponse>(GameLoad, count);
            // No type argument is given here, so T is inferred through the overload that takes
            // QHSServerRequest<T>.
            count = RequestButton(GameSettings, count);
            count = RequestButton<QHSLobbyResponse>(Lobby, count);
            count = RequestButton<QHSLoginResponse>(FacebookLogin, count);
            count = RequestButton<QHSLoginResponse>(GuestLogin, count);
            count = RequestButton<QHSLoginResponse>(EmailLogin, count);
            count = RequestButton<QHSPlayerInfoResponse>(PlayerInfo, count);
            count = RequestButton<QHSPromotionCubeResponse>(PromotionCube, count);
            count = RequestButton<QHSSpinResponse>(spinRequest, count);

            GUILayout.EndHorizontal();

            Client.Device.EndDPIScaledGUI();

            GUI.enabled = false;
        }

        private int RequestButton<T>(QHSServerRequest<T> request, int count)
            where T: QHSServerResponse
        {
            // count is how many buttons the current row already has. The first six buttons get
            // counts 0 to 5. The seventh sees 6, so it closes the row, opens a new one and
            // restarts at 0.
            if (count > 5)
            {
                GUILayout.EndHorizontal();
                GUILayout.BeginHorizontal();
                count = 0;
            }

            if (GUILayout.Button(request.GetType().Name, GUILayout.ExpandWidth(true)))
            {
                Current = request;
                Client.ServerService.Send<T>(Current,
                    null,
                    response =>
                    {
                        // Feature may be null. Otherwise each entry is logged.
                        if (response.Feature != null)
                        {
                            foreach (var feature in response.Feature)
                            {
                                Log("Received Feature: " + feature.ToString());
                            }
                        }

                        Current = null;
                    },
                    null,
                    (ex) =>
                    {
                        // Clearing Current here lets the panel be used again after a failed
                        // request.
                        Current = null;
                        LogException(ex);
                    }
                );
            }

            // The count goes up whether or not the button was pressed, so the row layout is the
            // same every frame.
            return count + 1;
        }

        /// <summary>
        /// Same flow for requests of the non-generic type. The caller must name T, which sets the
        /// response type passed to Send.
        /// </summary>
        private int RequestButton<T>(QHSServerRequest request, int count)
            where T : QHSServerResponse
        {
            if (count > 5)
            {
                GUILayout.EndHorizontal();
                GUILayout.BeginHorizontal();
                count = 0;
            }

            if (GUILayout.Button(request.GetType().Name, GUILayout.ExpandWidth(true)))
            {
                Current = request;
                Client.ServerService.Send<T>(Current,
                    null,
                    response =>
                {
                    if (response.Feature != null)
                    {
                        foreach (var feature in response.Feature)
                        {
                            Log("Received Feature: " + feature.ToString());
                        }
                    }

                    Current = null;
                },
                    null,
                (ex) =>
                {
                    Current = null;
                    LogException(ex);
                }
                    );
            }

            return count + 1;
        }

        /// <summary>
        /// Logs each credit value that PlayerInfo.OnCreditChanged reports.
        /// </summary>
        private void OnPlayerCreditsUpdated(long credits)
        {
            Log("Player Credits Updated: " + credits);
        }

        #endregion
    }
}
