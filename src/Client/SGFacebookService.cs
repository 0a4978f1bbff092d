/*
 * Wraps the static FB calls behind the service interface and collects friend models from events.
 * Most members hand their arguments on unchanged. The state this service owns is the login scope
 * read from JSON, the OnHideUnity event given to FB.Init, and a dictionary of friends keyed by
 * their Id. Login runs a coroutine on the client that waits frame by frame for the SDK's answer
 * and then calls exactly one of its callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Facebook;
using IFacebook;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Facebook through the Facebook SDK. StartService initialises the SDK and broadcasts an
	/// SGFacebookInitEvent; friends arrive through ISGFacebookFriendModelsEvent broadcasts.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class SGFacebookService : SGService, ISGFacebookService
	{
		class HideUnityEvent : UnityEvent<bool> { }

		/// <summary>
		/// The permissions asked for at login.
		/// </summary>
		[JsonProperty("scope")]
		private string m_scope;

		/// <summary>
		/// Filled only from friend events and never emptied here, so friends stay after Logout.
		/// </summary>
		private Dictionary<string, ISGFacebookFriendModel> m_friends = new Dictionary<string, ISGFacebookFriendModel>();

		protected SGFacebookService()
		{
			// Created in the constructor so it already exists when StartService hands its Invoke
			// to FB.Init; listeners added later are still reached through the same object.
			OnHideUnity = new HideUnityEvent();
		}

		public bool IsInitialized { get { return FB.IsInitialized; } }
		public bool IsLoggedIn { get { return FB.IsLoggedIn; } }
		public string AppId { get { return FB.AppId; } }
		public string UserId { get { return FB.UserId; } }
		public string AccessToken { get { return FB.AccessToken; } }
		public string KeyHash { get { return FB.Android.KeyHash; } }
		public DateTime AccessTokenExpiresAt { get { return FB.AccessTokenExpiresAt; } }
		public string Scope { get { return m_scope; } }

		public UnityEvent<bool> OnHideUnity { get; private set; }

		public override void StartService()
		{
			base.StartService();
			Add<ISGFacebookFriendModelsEvent>(HandleFriends);
			FB.Init(HandleInitComplete, OnHideUnity.Invoke);
		}

		private void HandleInitComplete()
		{
			Broadcast(new SGFacebookInitEvent());
		}

		private void HandleFriends(ISGFacebookFriendModelsEvent evt)
		{
			foreach (ISGFacebookFriendModel friend in evt.Friends)
			{
				// Assigning by index lets a later model with the same Id replace the earlier one,
				// where Add would throw.
				m_friends[friend.Id] = friend;
			}
		}

		public void AppRequest(string message, OGActionType actionType, string objectId, string[] to, string data = "", string title = "", FacebookDelegate callback = null)
		{
			FB.AppRequest(message, actionType, objectId, to, data, title, callback);
		}

		public void AppRequest(string message, OGActionType actionType, string objectId, List<object> filters = null, string[] excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate callback = null)
		{
			FB.AppRequest(message, actionType, objectId, filters, excludeIds, maxRecipients, data, title, callback);
		}

		public void AppRequest(string message, string[] to = null, List<object> filters = null, string[] excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate callback = null)
		{
			// This overload takes both explicit recipients and a filter, and the social service's
			// app requests use it.
			FB.AppRequest(message, to, filters, excludeIds, maxRecipients, data, title, callback);
		}

		public void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "", string mediaSource = "", string actionName = "", string actionLink = "", string reference = "", Dictionary<string, string[]> properties = null, FacebookDelegate callback = null)
		{
			FB.Feed(toId, link, linkName, linkCaption, linkDescription, picture, mediaSource, actionName, actionLink, reference, properties, callback);
		}

		public void API(string query, HttpMethod method, FacebookDelegate callback = null, Dictionary<string, string> formData = null)
		{
			FB.API(query, method, callback, formData);
		}

		public void API(string query, HttpMethod method, FacebookDelegate callback, WWWForm formData)
		{
			FB.API(query, method, callback, formData);
		}

		public void ActivateApp()
		{
			FB.ActivateApp();
		}

		public void GetDeepLink(FacebookDelegate callback)
		{
			FB.GetDeepLink(callback);
		}

		public void GameGroupCreate(string name, string description, string privacy = "CLOSED", FacebookDelegate callback = null)
		{
			FB.GameGroupCreate(name, description, privacy, callback);
		}

		public void GameGroupJoin(string id, FacebookDelegate callback = null)
		{
			FB.GameGroupJoin(id, callback);
		}

		public void Login(UnityAction onSuccess = null, UnityAction<Exception> onError = null)
		{
			// Returns at once; the callbacks run later, from the coroutine.
			Client.StartCoroutine(DoLogin(onSuccess, onError));
		}

		/// <summary>
		/// Ends with onSuccess once logged in, or onError with the SDK's error; closing the login
		/// without logging in gives an SGFacebookLoginCancelledException.
		/// </summary>
		public IEnumerator DoLogin(UnityAction onSuccess = null, UnityAction<Exception> onError = null)
		{
			FBResult result = null;
			bool answered = false;
			// The callback only records the result and sets the flag. The loop below yields one
			// frame at a time until the flag is set, and it waits as long as the answer takes.
			FB.Login(Scope, r => { result = r; answered = true; });

			while (!answered)
			{
				yield return null;
			}

			Exception error = null;
			// An error message takes precedence. A null result counts as success if the SDK
			// reports a login.
			if (result != null && !string.IsNullOrEmpty(result.Error))
			{
				error = new SGFacebookException(result, result.Error);
			}
			else if (!FB.IsLoggedIn)
			{
				// No error and no login means the player closed the dialog.
				error = new SGFacebookLoginCancelledException(result);
			}

			if (error != null)
			{
				if (onError != null) onError(error);
			}
			else if (onSuccess != null)
			{
				onSuccess();
			}
		}

		public T GetFriend<T>(string id) where T : class, ISGFacebookFriendModel
		{
			ISGFacebookFriendModel friend;
			// An id that is missing and a model of another type both give null.
			return m_friends.TryGetValue(id, out friend) ? friend as T : null;
		}

		public IEnumerable<T> GetFriends<T>() where T : class, ISGFacebookFriendModel
		{
			// OfType keeps only the models of the requested type, so other kinds of friend models
			// are skipped.
			return m_friends.Values.OfType<T>();
		}

		public void Logout()
		{
			FB.Logout();
		}
	}
}
