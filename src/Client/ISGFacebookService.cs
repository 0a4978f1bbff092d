/*
 * Wraps the Facebook SDK behind a service contract. It exposes the session values: app and user
 * ids, the access token with its expiry time, the key hash and the scope. It forwards app
 * requests, feed posts, Graph API calls, deep links and game groups, each reporting back through a
 * FacebookDelegate. Login and DoLogin take the same success and error actions, but DoLogin returns
 * an IEnumerator so a coroutine can yield on it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine;
using Facebook;
using IFacebook;
using RENNOTIA.Foundation;

namespace RENNOTIA.Client
{
	public interface ISGFacebookService : IDisposable, ISGLogging, ISGSocialNetworkService
	{
		bool IsInitialized { get; }

		string AppId { get; }
		string UserId { get; }
		string AccessToken { get; }
		string KeyHash { get; }
		DateTime AccessTokenExpiresAt { get; }
		string Scope { get; }

		UnityEvent<bool> OnHideUnity { get; }

		/// <summary>
		/// Overload for an Open Graph action on objectId sent to an explicit recipient list.
		/// Because to has no default here, a call with only message, action type and object id
		/// binds to the filter overload below instead.
		/// </summary>
		void AppRequest (string message, OGActionType actionType, string objectId, string[] to, string data = "", string title = "", FacebookDelegate callback = null);
		/// <summary>
		/// Picks recipients through filters, excluded ids and an optional maxRecipients cap instead
		/// of a fixed list. maxRecipients is nullable and defaults to null.
		/// </summary>
		void AppRequest (string message, OGActionType actionType, string objectId, List<object> filters = null, string[] excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate callback = null);
		/// <summary>
		/// Overload without an action type. Every argument after message is optional, so
		/// AppRequest("text") resolves here.
		/// </summary>
		void AppRequest (string message, string[] to = null, List<object> filters = null, string[] excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate callback = null);
		void Feed (string toId = "", string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "", string mediaSource = "", string actionName = "", string actionLink = "", string reference = "", Dictionary<string, string[]> properties = null, FacebookDelegate callback = null);
		/// <summary>
		/// Here both the callback and the form data are optional. A literal null for formData
		/// matches both API overloads and does not compile, so cast it to pick one.
		/// </summary>
		void API (string query, HttpMethod method, FacebookDelegate callback = null, Dictionary<string, string> formData = null);
		/// <summary>
		/// The callback is required here because the WWWForm parameter after it has no default.
		/// </summary>
		void API (string query, HttpMethod method, FacebookDelegate callback, WWWForm formData);
		void ActivateApp ();
		void GetDeepLink (FacebookDelegate callback);
		/// <summary>
		/// privacy defaults to "CLOSED" when it is omitted.
		/// </summary>
		void GameGroupCreate (string name, string description, string privacy = "CLOSED", FacebookDelegate callback = null);
		void GameGroupJoin (string id, FacebookDelegate callback = null);
		void Login (UnityAction onSuccess = null, UnityAction<Exception> onError = null);
		IEnumerator DoLogin (UnityAction onSuccess = null, UnityAction<Exception> onError = null);
		/// <summary>
		/// The class constraint lets callers get back their own friend model type, as long as it
		/// implements ISGFacebookFriendModel.
		/// </summary>
		new T GetFriend<T>(string id) where T : class, ISGFacebookFriendModel;
		new IEnumerable<T> GetFriends<T>() where T : class, ISGFacebookFriendModel;
		new void Logout ();
	}
}
