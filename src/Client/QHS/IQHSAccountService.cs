/*
 * Declares the account service: login state and the method used, player identity and info, and the
 * login flows. Each login call takes a typed server request, success and error actions, and a
 * RegistrationSource. Each is generic over the response type T, which must carry a player id
 * through IAccountPlayerIdResponse. Facebook has both a login and a switch variant, guests can log
 * in or migrate, and email has its own request type. LoginToSocialPlatform instead takes just a
 * LoginMethod and plain callbacks.
 */
using System;
using RENNOTIA.Client;
using UnityEngine;
using UnityEngine.Events;

using analytics = RENNOTIA.Client.QHS.Analytics;

namespace RENNOTIA.Client.QHS
{
	public interface IQHSAccountService : IDisposable, ISGLogging, ISGService
	{
		int PlayerId { get; }
		bool IsSocialPlatformConnected { get; }
		LoginMethod LoginMethod { get; }
		bool IsLoggedIn { get; }
		bool IsConnecting { get; }
		/// <summary>
		/// Takes a LoginMethod to test against, while the LoginMethod property holds a single
		/// value.
		/// </summary>
		bool HasLoggedInWith( LoginMethod method );
		bool HasMigrated { get; }
		bool HasSavedLogin { get; }
		bool IsSawSpecialOffer { get; set; }

		QHSRegistrationIncentiveFeatureData RegistrationIncentiveFeature { get; }

		void LoginAsFacebook<T> (IQHSFacebookLoginServerRequest serverRequest, UnityAction<T> onSuccess, UnityAction<Exception> onError, analytics.RegistrationSource registrationSource) where T : class, IAccountPlayerIdResponse;
		void SwitchToFacebook<T> (IQHSFacebookLoginServerRequest serverRequest, UnityAction<T> onSuccess, UnityAction<Exception> onError, analytics.RegistrationSource registrationSource) where T : class, IAccountPlayerIdResponse;
		void LoginAsGuest<T> (ILoginServerRequest serverRequest, UnityAction<T> onSuccess, UnityAction<Exception> onError, analytics.RegistrationSource registrationSource) where T : class, IAccountPlayerIdResponse;
		void MigrateGuest<T> (IGuestMigrationLoginRequest serverRequest, UnityAction<T> onSuccess, UnityAction<Exception> onError, analytics.RegistrationSource registrationSource) where T : class, IAccountPlayerIdResponse;
		void LoginAsEmail<T> (IEmailLoginRequest serverRequest, UnityAction<T> onSuccess, UnityAction<Exception> onError, analytics.RegistrationSource registrationSource) where T : class, IAccountPlayerIdResponse;
		void LoginToSocialPlatform(LoginMethod loginMethod, UnityAction loginSuccess, UnityAction<Exception> onError);
		void DeletePlayerLoginInfo();

		IQHSPlayerInfoData PlayerInfo{ get; }

		/// <summary>
		/// Returns the concrete QHSPlayerInfoData type, while PlayerInfo exposes only the
		/// IQHSPlayerInfoData interface.
		/// </summary>
		QHSPlayerInfoData GetPlayerInfoCopy();

		void SetPlayerImage( Texture2D image );
		void ClearData();
		/// <summary>
		/// Three separate checks for access to support: contact in general, contact after a failed
		/// purchase, and the support page.
		/// </summary>
		bool CanContactUs ();
		bool CanContactUsOnPurchaseFailure ();
		bool CanAccessSupportPage ();

	}
}
