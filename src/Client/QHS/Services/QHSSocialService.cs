/*
 * Builds the social zone's friend lists from Facebook friend queries and from the server's gift
 * and invite records, and sends gifts, invites and help requests as Facebook app requests.
 * StartService creates both records, hooks UpdateLists to their change events and listens for
 * login responses. A login that has a Facebook session fetches the invitable friends and asks the
 * server for the social zone requests with the access token. UpdateLists rebuilds every public
 * list from the two records and the two cached friend lists, so any change on either side calls
 * it. Results reach the UI only as success or fail events tagged with the zone type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Sources.SG.Client.QHS.Services.Events;
using Assets.Sources.SG.Client.QHS.Services.Server.Response.DataObject.Features;
using Facebook;
using UnityEngine.Events;
using static Assets.Sources.SG.Client.QHS.Services.Server.Response.DataObject.QHSFacebookData;
using static RENNOTIA.Client.QHS.Analytics;

namespace RENNOTIA.Client.QHS
{
	public class QHSSocialService : QHSMonoBehaviourService, IQHSSocialService
	{
		public enum SocialZoneTypeEnum
		{
			CollectGifts,
			SendGifts,
			InvitableFriend,
			AskForHelp
		}

		private const int ItemsToPrefatchCount = 50;
		/// <summary>
		/// Both Graph queries ask for id, name and picture, the fields GetFriends maps onto
		/// players.
		/// </summary>
		private const string AppFriendsQuery = "me/friends?fields=id,name,picture";
		private const string InvitableFriendsQuery = "me/invitable_friends?fields=id,name,picture";
		/// <summary>
		/// These filters narrow the request dialog when no friends are given. Gifts and help
		/// requests use app_users and invites use app_non_users.
		/// </summary>
		private const string AppUsersFilter = "app_users";
		private const string AppNonUsersFilter = "app_non_users";
		private const string GiftMessage = "Here are some free coins for you!";
		private const string InviteMessage = "Come and play slots with me!";
		private const string AskForHelpMessage = "Can you send me some coins?";

		#region Properties
		public int ItemsToPrefatch { get { return ItemsToPrefatchCount; } }

		public List<QHSBasePlayerInfoData> CollectGiftsList { get; private set; }
		public List<QHSBasePlayerInfoData> SendGiftsList { get; private set; }
		public List<QHSBasePlayerInfoData> InvitableFriendList { get; private set; }
		public List<QHSBasePlayerInfoData> AskForHelpFriendList { get; private set; }
		public List<QHSBasePlayerInfoData> RequestedHelpFriendList { get; private set; }
		public List<QHSBasePlayerInfoData> ShownFriendsGiftList { get; set; }

		public QHSSocialZoneFeatureData SocialZoneFeatureData { get; set; }

		/// <summary>
		/// Counts every app friend, before any of them are excluded from the send or help lists.
		/// </summary>
		public int AmountOfAppFriends { get { return AppFriendList.Count; } }

		private List<QHSBasePlayerInfoData> AppFriendList { get; set; }
		private List<QHSBasePlayerInfoData> AllInvitableFriends { get; set; }
		#endregion Properties

		#region Public methods
		public override void StartService()
		{
			base.StartService();

			// The cached lists must exist before the first UpdateLists, because Exclude enumerates
			// them.
			AppFriendList = new List<QHSBasePlayerInfoData>();
			AllInvitableFriends = new List<QHSBasePlayerInfoData>();
			ShownFriendsGiftList = new List<QHSBasePlayerInfoData>();
			SocialZoneFeatureData = new QHSSocialZoneFeatureData();
			SocialZoneFeatureData.CollectGiftData = Client.ServerService.AddRecord<QHSGiftRequestsData>();
			SocialZoneFeatureData.InvitesData = Client.ServerService.AddRecord<QHSInvitesRequestsData>();
			// Every answer that carries gifts or invites fills these records, and the lists follow.
			SocialZoneFeatureData.CollectGiftData.OnUpdated.AddListener(UpdateLists);
			SocialZoneFeatureData.InvitesData.OnUpdated.AddListener(UpdateLists);
			// The first build has no friends yet, so the send, help and invite lists start empty,
			// while the collect and requested lists come from whatever the records already hold.
			UpdateLists();

			Add<QHSLoginResponse>(OnLoginResponse);
		}

		public void InitAppFriendList(UnityAction onSuccess = null, UnityAction<Exception> onError = null)
		{
			GetFriends(AppFriendsQuery, friends =>
			{
				// The app friend list is replaced as a whole, and the send and help lists are
				// worked out again from it.
				AppFriendList = friends;
				UpdateLists();
				if (onSuccess != null)
				{
					onSuccess();
				}
			}, onError);
		}

		public void ClearData()
		{
			// Empties the cached friends and the shown gifts and resets both records to their
			// defaults. The record objects stay the same, so the UpdateLists listeners added in
			// StartService stay attached.
			AppFriendList = new List<QHSBasePlayerInfoData>();
			AllInvitableFriends = new List<QHSBasePlayerInfoData>();
			ShownFriendsGiftList = new List<QHSBasePlayerInfoData>();
			SocialZoneFeatureData.InvitesData.ResetToDefaults();
			SocialZoneFeatureData.CollectGiftData.ResetToDefaults();
		}

		public void CollectAll()
		{
			// The total is read before sending, so analytics report the credit that was shown,
			// whatever the answer later does to the record.
			long amount = SocialZoneFeatureData.CollectGiftData.TotalGiftsCreditCollected;
			Client.ServerService.Send<QHSCollectGiftsResponse>(new QHSCollectGiftsRequest(Client.Account.PlayerInfo.ID), null, response =>
			{
				Client.Analytics.ReportEvent(new QHSCoinsSourceUpSightEvent(CoinsSource.GiftCollected, amount));
				Broadcast(new QHSSocialZoneOnSuccessEvent(SocialZoneTypeEnum.CollectGifts));
			}, null, error =>
			{
				OnFail(SocialZoneTypeEnum.CollectGifts, error);
			});
		}

		public void SendGifts(SocialSource socialSource, List<QHSBasePlayerInfoData> basePlayerInfoData = null)
		{
			// The already-gifted IDs are passed as exclusions, and they apply only when the dialog
			// picks the friends itself.
			SendAppRequest(SocialZoneTypeEnum.SendGifts, QHSUpdateExcludedFriendsRequest.RequestType.gift, GiftMessage, basePlayerInfoData,
				AppUsersFilter, SocialZoneFeatureData.CollectGiftData.AlreadyGiftedFriends,
				() => Client.Analytics.ReportEvent(new QHSGiftSentEvent(socialSource)));
		}

		public void InviteFriends(SocialSource socialSourcebool, bool isNewUI, List<QHSBasePlayerInfoData> basePlayerInfoData = null)
		{
			SendAppRequest(SocialZoneTypeEnum.InvitableFriend, QHSUpdateExcludedFriendsRequest.RequestType.Invite, InviteMessage, basePlayerInfoData,
				AppNonUsersFilter, SocialZoneFeatureData.InvitesData.AlreadyInvitedFriends,
				() => Client.Analytics.ReportEvent(new QHSInviteSentEvent(socialSourcebool, isNewUI)));
		}

		public void AskForHelp(List<QHSBasePlayerInfoData> basePlayerInfoData = null)
		{
			SendAppRequest(SocialZoneTypeEnum.AskForHelp, QHSUpdateExcludedFriendsRequest.RequestType.AskForHelp, AskForHelpMessage, basePlayerInfoData,
				AppUsersFilter, SocialZoneFeatureData.CollectGiftData.AlreadyAskedForHelpFriends,
				() => Client.Analytics.ReportEvent(new QHSAskForHelpSentEvent(SocialSource.SocialRewards)));
		}

		public void ShareToFBFeed(ShareTypes type, FacebookDelegate closeDelegate, Dictionary<string, string> dynamicData = null)
		{
			Client.ServerService.Send<QHSShareDataResponse>(new QHSShareDataRequest(type.ToString(), Client.Account.PlayerInfo.ID.ToString()), null, response =>
			{
				QHSShareDataJsonResponse post = response.shareData;
				// With no share data, the callback still runs with null, so the caller can close.
				if (post == null)
				{
					closeDelegate(null);
					return;
				}
				// Only the name, caption and description get their keys filled; the link and the
				// picture are passed as they came.
				Client.Facebook.Feed(link: post.Link, linkName: FillKeys(post.LinkName, dynamicData), linkCaption: FillKeys(post.LinkCaption, dynamicData),
					linkDescription: FillKeys(post.LinkDescription, dynamicData), picture: post.Picture, callback: closeDelegate);
			}, null, error =>
			{
				LogException(error);
				// The popups wait for this call before they close.
				closeDelegate(null);
			});
		}
		#endregion Public methods

		#region Private methods
		private void OnLoginResponse(QHSLoginResponse response)
		{
			// Without a Facebook login, nothing is fetched on login: neither invitable friends nor
			// social zone requests.
			if (!Client.Facebook.IsLoggedIn)
			{
				return;
			}

			// No onError is given, so a failed invitable-friends query is only logged inside
			// GetFriends and the old list stays.
			GetFriends(InvitableFriendsQuery, friends =>
			{
				AllInvitableFriends = friends;
				UpdateLists();
			}, null);
			Client.ServerService.Send<QHSServerResponse>(new QHSGetSocialZoneRequests(Client.Account.PlayerInfo.ID, Client.Facebook.AccessToken), null, null, null, LogException);
		}

		private void GetFriends(string query, UnityAction<List<QHSBasePlayerInfoData>> onSuccess, UnityAction<Exception> onError)
		{
			Client.Facebook.API(query, HttpMethod.GET, result =>
			{
				// On an error onSuccess is never called, and onError is called only if one was
				// given.
				if (!string.IsNullOrEmpty(result.Error))
				{
					LogError(result.Error);
					if (onError != null)
					{
						onError(new SGFacebookException(result, result.Error));
					}
					return;
				}

				List<QHSBasePlayerInfoData> friends = new List<QHSBasePlayerInfoData>();
				FBGetAppFriendListJsonData data = Client.Serializer.Deserialize<FBGetAppFriendListJsonData>(result.Text);
				// An answer that does not deserialize, or has no data array, still calls
				// onSuccess, with an empty list.
				if (data != null && data.data != null)
				{
					foreach (FBAppFriendInfoJsonDataBase friend in data.data)
					{
						QHSBasePlayerInfoData player = CreatePlayer(friend.AppFriendName, friend.AppFriendFBID);
						// The picture URL is set only when both nested profile objects are
						// present.
						if (friend.FriendProfileJsonData != null && friend.FriendProfileJsonData.FbFriendProfileUrlData != null)
						{
							player.FriendsImageURL = friend.FriendProfileJsonData.FbFriendProfileUrlData.URL;
						}
						friends.Add(player);
					}
				}
				onSuccess(friends);
			});
		}

		/// <summary>
		/// With no friends given, the request dialog offers every friend that passes the filter
		/// and is not in excludeIds. The server is told whom the request went to, and its answer
		/// refreshes the lists.
		/// </summary>
		private void SendAppRequest(SocialZoneTypeEnum zoneType, QHSUpdateExcludedFriendsRequest.RequestType requestType, string message,
			List<QHSBasePlayerInfoData> friends, string filter, string[] excludeIds, UnityAction onSent)
		{
			// There are two modes. Given friends, the request goes to their Facebook IDs with no
			// filter and no exclusions. With none, the dialog is narrowed by the filter and
			// excludeIds.
			string[] to = friends != null ? friends.Select(friend => friend.FacebookId).ToArray() : null;
			List<object> filters = friends == null ? new List<object> { filter } : null;

			Client.Facebook.AppRequest(message, to, filters, friends == null ? excludeIds : null, null, string.Empty, string.Empty, result =>
			{
				if (!string.IsNullOrEmpty(result.Error))
				{
					OnFail(zoneType, new SGFacebookException(result, result.Error));
					return;
				}

				FBSendGiftResponseJsonData answer = Client.Serializer.Deserialize<FBSendGiftResponseJsonData>(result.Text);
				// A cancelled dialog or an empty recipient list is only logged: no success or fail
				// event is broadcast.
				if (answer == null || answer.IsCancelled || answer.To == null || answer.To.Length == 0)
				{
					Log("QHSSocialService: request cancelled " + zoneType);
					return;
				}

				// The server is told who actually received the request. Only after it answers do
				// the analytics run and the success event go out with the recipient count, so
				// picking three friends gives a count of 3.
				Client.ServerService.Send<QHSServerResponse>(new QHSUpdateExcludedFriendsRequest(requestType, Client.Account.PlayerInfo.ID, answer.To), null, response =>
				{
					onSent();
					Broadcast(new QHSSocialZoneOnSuccessEvent(zoneType, answer.To.Length));
				}, null, error =>
				{
					OnFail(zoneType, error);
				});
			});
		}

		private void OnFail(SocialZoneTypeEnum zoneType, Exception error)
		{
			LogException(error);
			Broadcast(new QHSSocialZoneOnFailEvent(zoneType));
		}

		private void UpdateLists()
		{
			QHSGiftRequestsData gifts = SocialZoneFeatureData.CollectGiftData;

			// Each rebuild makes new list objects, so code holding an old list keeps the old
			// contents.
			CollectGiftsList = new List<QHSBasePlayerInfoData>();
			if (gifts.Gifts != null)
			{
				foreach (QHSGiftData gift in gifts.Gifts)
				{
					CollectGiftsList.Add(CreatePlayer(gift.FirstName, gift.FacebookId));
				}
			}

			RequestedHelpFriendList = new List<QHSBasePlayerInfoData>();
			if (gifts.AskedForHelpFriends != null)
			{
				foreach (QHSAskedForHelpData askedForHelp in gifts.AskedForHelpFriends)
				{
					RequestedHelpFriendList.Add(CreatePlayer(askedForHelp.FirstName, askedForHelp.FacebookId));
				}
			}

			// Friends are excluded by Facebook ID: app friends A, B and C with B already gifted
			// give a send list of A and C.
			SendGiftsList = Exclude(AppFriendList, gifts.AlreadyGiftedFriends);
			AskForHelpFriendList = Exclude(AppFriendList, gifts.AlreadyAskedForHelpFriends);
			InvitableFriendList = Exclude(AllInvitableFriends, SocialZoneFeatureData.InvitesData.AlreadyInvitedFriends);
		}

		private static List<QHSBasePlayerInfoData> Exclude(List<QHSBasePlayerInfoData> friends, string[] excludeIds)
		{
			// A null exclusion array keeps every friend; otherwise each friend is looked up in the
			// array one by one.
			return friends.Where(friend => excludeIds == null || !excludeIds.Contains(friend.FacebookId)).ToList();
		}

		private static QHSBasePlayerInfoData CreatePlayer(string firstName, string facebookId)
		{
			QHSBasePlayerInfoData player = new QHSBasePlayerInfoData();
			player.FirstName = firstName;
			player.FacebookId = facebookId;
			return player;
		}

		private static string FillKeys(string text, Dictionary<string, string> dynamicData)
		{
			// Each key is replaced as plain text, in dictionary order: "{name} won {amount}" with
			// {name}→Ann and {amount}→500 gives "Ann won 500". A value that contains another key
			// is replaced again if that key comes later.
			if (text != null && dynamicData != null)
			{
				foreach (KeyValuePair<string, string> pair in dynamicData)
				{
					text = text.Replace(pair.Key, pair.Value);
				}
			}
			return text;
		}

		protected override void OnDestroy()
		{
			// Removes the login handler added in StartService.
			Remove<QHSLoginResponse>(OnLoginResponse);
			base.OnDestroy();
		}
		#endregion Private methods
	}
}
