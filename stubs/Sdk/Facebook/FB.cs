// Stand-in for the Facebook SDK's FB: it initialises, nobody is logged in, and every login, graph and dialog call answers with an error.
using System;
using System.Collections.Generic;
using Facebook;
using IFacebook;

public static class FB
{
	const string Unavailable = "Facebook is not available on this device";

	public static bool IsInitialized { get; private set; }

	public static bool IsLoggedIn
	{
		get { return false; }
	}

	public static string UserId
	{
		get { return ""; }
	}

	public static string AccessToken
	{
		get { return ""; }
	}

	public static string AppId
	{
		get { return ""; }
	}

	public static DateTime AccessTokenExpiresAt
	{
		get { return DateTime.MinValue; }
	}

	public static class Android
	{
		public static string KeyHash
		{
			get { return ""; }
		}
	}

	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null)
	{
		IsInitialized = true;
		if (onInitComplete != null) onInitComplete();
	}

	public static void Login(string scope, FacebookDelegate callback)
	{
		Answer(callback);
	}

	public static void Logout()
	{
	}

	public static void API(string query, HttpMethod method, FacebookDelegate callback, UnityEngine.WWWForm formData)
	{
		Answer(callback);
	}

	public static void API(string query, HttpMethod method, FacebookDelegate callback = null, Dictionary<string, string> formData = null)
	{
		Answer(callback);
	}

	public static void AppRequest(string message, OGActionType actionType, string objectId, string[] to, string data = "", string title = "", FacebookDelegate callback = null)
	{
		Answer(callback);
	}

	public static void AppRequest(string message, OGActionType actionType, string objectId, List<object> filters = null, string[] excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate callback = null)
	{
		Answer(callback);
	}

	/// <summary>The friends the last request dialog was opened for.</summary>
	public static string[] RequestedTo { get; private set; }

	public static void AppRequest(string message, string[] to = null, List<object> filters = null, string[] excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate callback = null)
	{
		RequestedTo = to;
		Answer(callback);
	}

	public static void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "", string mediaSource = "", string actionName = "", string actionLink = "", string reference = "", Dictionary<string, string[]> properties = null, FacebookDelegate callback = null)
	{
		Answer(callback);
	}

	public static void GetDeepLink(FacebookDelegate callback)
	{
		Answer(callback);
	}

	public static void GameGroupCreate(string name, string description, string privacy = "CLOSED", FacebookDelegate callback = null)
	{
		Answer(callback);
	}

	public static void GameGroupJoin(string id, FacebookDelegate callback = null)
	{
		Answer(callback);
	}

	public static void ActivateApp()
	{
	}

	static void Answer(FacebookDelegate callback)
	{
		if (callback != null) callback(new FBResult("", Unavailable));
	}
}

namespace Facebook
{
	public delegate void InitDelegate();

	public delegate void HideUnityDelegate(bool isUnityShown);

	public delegate void FacebookDelegate(FBResult result);

	public enum HttpMethod
	{
		GET
	}
}

namespace IFacebook
{
	public enum OGActionType
	{
	}
}
