/*
 * Keeps a referrer string in PlayerPrefs and sends it to the server once the player is logged in,
 * deleting it after the server answers with success. A QHSReferrerReceivedEvent saves the value,
 * then sends it at once if the player is logged in, or sets SendAfterLogin while a login is in
 * progress. The first login response either sends the stored value or deletes it, and then
 * unsubscribes itself. On kindle and iOS platforms, a game settings response with its Referer flag
 * set writes the first-run key.
 */
using RENNOTIA.Client.QHS;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.QHS
{
	public class QHSReferrerService : QHSMonoBehaviourService, IQHSReferrerService
    {
		protected const string KeyReferrer = "Referrer";
		protected const string KeyIsFirstTime = "FirstTime";

		public string Referrer
		{
			get { return PlayerPrefs.GetString(KeyReferrer); }
		}

		public string ReferrerURLSafe
		{
			get
			{
				// SaveReferrer stores the value unescaped, so it is escaped again here before it
				// is sent.
				string safeValue = WWW.EscapeURL(Referrer);
				return safeValue;
			}
		}

		private bool SendAfterLogin { get; set; }

		/// <summary>
		/// True until the FirstTime key has been written; only the key's presence matters, not its
		/// value.
		/// </summary>
		private bool IsFirstTime { get { return !PlayerPrefs.HasKey(KeyIsFirstTime); } }

		private void SetFirstTime()
        {
            PlayerPrefs.SetString(KeyIsFirstTime, KeyIsFirstTime); 
			PlayerPrefs.Save();
		}

        private void OnGameSettingsResponse(QHSGameSettingsResponse resopnse)
        {
            // Unsubscribes at once, so only the first game settings response is handled.
            Remove<QHSGameSettingsResponse>(OnGameSettingsResponse);

            if (resopnse.GameSettingsData.Referer && IsFirstTime)
            {
                SetFirstTime();
            }
        }

        public override void Initialize(ISGClient provider)
		{
			base.Initialize(provider);

			Add<QHSReferrerReceivedEvent>(OnReferrerReceived, uint.MaxValue);
			Add<QHSLoginResponse>(OnLoginResponse);
            if (Client.Device.LegacyPlatform == SGLegacyPlatform.kindle || Client.Device.LegacyPlatform == SGLegacyPlatform.iOS || Client.Device.LegacyPlatform == SGLegacyPlatform.iOSHD)
            {
                Add<QHSGameSettingsResponse>(OnGameSettingsResponse);
            }
        }

		private void SaveReferrer(string referrer)
		{
			referrer = WWW.UnEscapeURL(referrer);
			PlayerPrefs.SetString(KeyReferrer, referrer);
			PlayerPrefs.Save();
		}

		private void OnReferrerReceived(QHSReferrerReceivedEvent referrerReceivedEvent)
		{
			Log("QHSReferrerService: Referrer event received: " + referrerReceivedEvent);
			if (referrerReceivedEvent != null)
			{
				OnReferrerReceived(referrerReceivedEvent.Referrer);
			}
		}

		protected virtual void OnReferrerReceived(string referrer)
        {
            Log("QHSReferrerService: Referrer received: " + referrer);
            SaveReferrer(referrer);

			// An empty referrer is still saved, but nothing is sent for it.
			if (!string.IsNullOrEmpty (referrer)) 
			{
				if (Client.Account.IsLoggedIn) 
				{
					Log ("QHSReferrerService: Player is already logged in. Sending referrer...");
					SendReferrer ();
				} 
				else if (Client.Account.IsConnecting) 
				{
					Log ("QHSReferrerService: Player is in the middle of login. Waiting for login to finish to send referrer.");
					// When the player is neither logged in nor connecting, the value just stays
					// stored, and the first login response then deletes it without sending it.
					SendAfterLogin = true;
				}
			}
        }

		private void OnLoginResponse(QHSLoginResponse loginResponse)
        {
			Log("QHSReferrerService: Login response received. Should send referrer after login? " + SendAfterLogin);

			if (SendAfterLogin)
			{
				SendAfterLogin = false;
				SendReferrer ();		
			}
			else
			{
				ConsumeReferrer ();
			}
            
            // Removed after the first login response, so later logins neither send nor delete the
            // stored referrer.
            Remove<QHSLoginResponse>(OnLoginResponse);
        }

		protected void SendReferrer()
		{
			Client.ServerService.Send<QHSServerResponse>(new QHSReferrerRequest(Client.Account.PlayerId, ReferrerURLSafe), null, (response) => 
			{
				// The stored referrer is deleted only when the server answers with success;
				// otherwise it stays in PlayerPrefs.
				ConsumeReferrer ();
			});
		}

		protected virtual void ConsumeReferrer()
		{
			Log("QHSReferrerService: Referrer consumed");
			PlayerPrefs.DeleteKey (KeyReferrer);
			PlayerPrefs.Save ();
		}

		protected override void OnDestroy()
		{
			Remove<QHSReferrerReceivedEvent>(OnReferrerReceived);
			Remove<QHSLoginResponse>(OnLoginResponse);
            Remove<QHSGameSettingsResponse>(OnGameSettingsResponse);
            base.OnDestroy();
        }
    }
}
