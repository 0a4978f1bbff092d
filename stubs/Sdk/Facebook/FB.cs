// Stand-in for the Facebook SDK's FB: the device signs in as one Facebook user, made at its first login and kept in PlayerPrefs; the graph answers the user, the friends of the device's friends file and a picture address the server stand-in serves; the request and feed dialogs send at once.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Facebook;
using IFacebook;
using Newtonsoft.Json.Linq;
using UnityEngine;

public static class FB
{
	const string Unavailable = "Facebook is not available on this device";
	const string UserIdKey = "FB.UserId";
	const string AccessTokenKey = "FB.AccessToken";
	const string ExpiresKey = "FB.Expires";
	const string LoggedInKey = "FB.LoggedIn";

	public static bool IsInitialized { get; private set; }

	public static bool IsLoggedIn
	{
		get { return PlayerPrefs.GetInt(LoggedInKey, 0) == 1; }
	}

	public static string UserId
	{
		get { return IsLoggedIn ? PlayerPrefs.GetString(UserIdKey, "") : ""; }
	}

	/// <summary>The token names its user before the "|", so that the server stand-in tells whose it is, as Facebook tells the real server.</summary>
	public static string AccessToken
	{
		get { return IsLoggedIn ? PlayerPrefs.GetString(AccessTokenKey, "") : ""; }
	}

	public static string AppId
	{
		get { return ""; }
	}

	public static DateTime AccessTokenExpiresAt
	{
		get { return IsLoggedIn ? new DateTime(long.Parse(PlayerPrefs.GetString(ExpiresKey, "0")), DateTimeKind.Utc) : DateTime.MinValue; }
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
		if (PlayerPrefs.GetString(UserIdKey, "") == "")
		{
			string id = new System.Random().NextInt64(100000000000000L, 999999999999999L).ToString();
			PlayerPrefs.SetString(UserIdKey, id);
			PlayerPrefs.SetString(AccessTokenKey, id + "|" + Guid.NewGuid().ToString("N"));
			PlayerPrefs.SetString(ExpiresKey, DateTime.UtcNow.AddDays(60).Ticks.ToString());
		}
		PlayerPrefs.SetInt(LoggedInKey, 1);
		PlayerPrefs.Save();
		Debug.Log("FB: login " + UserId);
		Answer(callback, new JObject { { "user_id", UserId }, { "access_token", AccessToken } });
	}

	public static void Logout()
	{
		Debug.Log("FB: logout " + UserId);
		PlayerPrefs.SetInt(LoggedInKey, 0);
		PlayerPrefs.Save();
	}

	public static void API(string query, HttpMethod method, FacebookDelegate callback, UnityEngine.WWWForm formData)
	{
		API(query, method, callback, (Dictionary<string, string>)null);
	}

	/// <summary>
	/// Answers "me/", the friends ("me/friends...": those of the friends file that play, "me/invitable_friends...": the others)
	/// and "{id}/picture...": the address of FacebookSettings' "picture" with the id.
	/// </summary>
	public static void API(string query, HttpMethod method, FacebookDelegate callback = null, Dictionary<string, string> formData = null)
	{
		string path = query.Split('?')[0].TrimEnd('/');
		if (!IsLoggedIn)
		{
			Answer(callback, null);
		}
		else if (path == "me")
		{
			Answer(callback, new JObject { { "id", UserId }, { "name", Environment.UserName } });
		}
		else if (path == "me/friends" || path == "me/invitable_friends")
		{
			bool installed = path == "me/friends";
			Answer(callback, new JObject { { "data", new JArray(Friends().Where(f => ((bool?)f["installed"] ?? false) == installed)
				.Select(f => new JObject { { "id", f["id"] }, { "name", f["name"] }, { "picture", Picture((string)f["id"]) } })) } });
		}
		else if (path.EndsWith("/picture"))
		{
			Answer(callback, Picture(path.Substring(0, path.Length - "/picture".Length)));
		}
		else
		{
			Answer(callback, null);
		}
	}

	public static void AppRequest(string message, OGActionType actionType, string objectId, string[] to, string data = "", string title = "", FacebookDelegate callback = null)
	{
		AppRequest(message, to, null, null, null, data, title, callback);
	}

	public static void AppRequest(string message, OGActionType actionType, string objectId, List<object> filters = null, string[] excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate callback = null)
	{
		AppRequest(message, null, filters, excludeIds, maxRecipients, data, title, callback);
	}

	/// <summary>
	/// Sent at once: to the friends given, or with none given, to the friends of the friends file that pass the filter
	/// ("app_users": those that play, "app_non_users": the others) and are not excluded.
	/// </summary>
	public static void AppRequest(string message, string[] to = null, List<object> filters = null, string[] excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate callback = null)
	{
		if (!IsLoggedIn)
		{
			Answer(callback, null);
			return;
		}
		if (to == null)
		{
			string filter = filters != null ? filters.OfType<string>().FirstOrDefault() : null;
			to = Friends().Where(f => filter == null || ((bool?)f["installed"] ?? false) == (filter == "app_users"))
				.Select(f => (string)f["id"]).Where(id => excludeIds == null || !excludeIds.Contains(id)).ToArray();
		}
		string request = Guid.NewGuid().ToString("N");
		Debug.Log("FB: request " + request + " \"" + message + "\" to " + string.Join(",", to));
		Answer(callback, new JObject { { "request", request }, { "to", new JArray(to) } });
	}

	public static void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "", string mediaSource = "", string actionName = "", string actionLink = "", string reference = "", Dictionary<string, string[]> properties = null, FacebookDelegate callback = null)
	{
		if (!IsLoggedIn)
		{
			Answer(callback, null);
			return;
		}
		string post = UserId + "_" + Guid.NewGuid().ToString("N");
		Debug.Log("FB: feed " + post + " " + link + " \"" + linkName + "\" \"" + linkCaption + "\" \"" + linkDescription + "\" " + picture);
		Answer(callback, new JObject { { "id", post } });
	}

	public static void GetDeepLink(FacebookDelegate callback)
	{
		Answer(callback, null);
	}

	public static void GameGroupCreate(string name, string description, string privacy = "CLOSED", FacebookDelegate callback = null)
	{
		Answer(callback, null);
	}

	public static void GameGroupJoin(string id, FacebookDelegate callback = null)
	{
		Answer(callback, null);
	}

	public static void ActivateApp()
	{
	}

	/// <summary>The friends the host's user wrote in facebook_friends.json of the data folder ([{"id", "name", "installed": true when the friend plays}]), none without it.</summary>
	static JArray Friends()
	{
		string file = Path.Combine(Application.persistentDataPath, "facebook_friends.json");
		return File.Exists(file) ? JArray.Parse(File.ReadAllText(file)) : new JArray();
	}

	static JObject Picture(string id)
	{
		string address = (string)JObject.Parse(Resources.Load<TextAsset>("FacebookSettings").text)["picture"];
		return new JObject { { "data", new JObject { { "url", string.Format(address, id) }, { "is_silhouette", "false" } } } };
	}

	/// <summary>The answer's text, or with none, the error.</summary>
	static void Answer(FacebookDelegate callback, JObject answer)
	{
		if (callback != null) callback(answer != null ? new FBResult(answer.ToString(Newtonsoft.Json.Formatting.None), null) : new FBResult("", Unavailable));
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
