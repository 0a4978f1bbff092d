using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Client.QHS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static RENNOTIA.Tests.TestClient;
using ZoneType = RENNOTIA.Client.QHS.QHSSocialService.SocialZoneTypeEnum;

namespace RENNOTIA.Tests
{
	/// <summary>
	/// The social zone of the lobby on the test client (a guest): the connect offer the sign-in
	/// stand-in refuses, collecting the gifts on the server, the gift, invite and help requests that
	/// end at the refused request dialog, the friends the server excludes and a picture.
	/// </summary>
	public class SocialTests
	{
		const string Popups = "Lobby/SocialPopups/";

		static void InLobby ()
		{
			Assert.True(TestClient.WaitFor(() => GameObject.Find("TrackItem_1") != null && TestClient.Client.Account.IsLoggedIn, 30f));
		}

		static RENNOTIA.Server.Player Player ()
		{
			return TestClient.Server.GetPlayer(TestClient.Client.Account.PlayerInfo.ID);
		}

		static int Refusals ()
		{
			lock (TestClient.Log) return TestClient.Log.Count(line => line.Contains("SGFacebookException"));
		}

		[Fact]
		public void AGuestSeesTheConnectOfferWhoseButtonEndsInTheRefusal ()
		{
			InLobby();
			Click("Lobby/BottomBar/SendGifts");
			Assert.NotNull(GameObject.Find(Popups + "SendGiftsNonFB/Connect"));
			Click(Popups + "SendGiftsNonFB/Close");
			Assert.True(TestClient.WaitFor(() => GameObject.Find(Popups + "SendGiftsNonFB") == null, 5f));

			Click("Lobby/BottomBar/SocialZone");
			Assert.NotNull(GameObject.Find(Popups + "SocialZoneNonFB/Message"));
			Click(Popups + "SocialZoneNonFB/Connect");

			Assert.True(TestClient.WaitFor(() => GameObject.Find(Popups + "SocialZoneNonFB") == null && GameObject.Find("Canvas/SystemPopup") != null));
			Assert.StartsWith("Facebook login failed", TextAt("Canvas/SystemPopup/Message"));
			Assert.Equal(LoginMethod.Guest, TestClient.Client.Account.PlayerInfo.LoginMethod);
			Click("Canvas/SystemPopup/Main");
			TestClient.WaitFor(() => GameObject.Find("Canvas/SystemPopup") == null, 5f);
		}

		[Fact]
		public void CollectAllTakesTheGiftsAndMovesTheCreditsOnTheServer ()
		{
			InLobby();
			long gifts = Player().Gifts.Sum(g => (long)g["amount"]);
			long credits = Player().Credits;
			Assert.True(gifts > 0);
			// The social zone as the lobby's button opens it for a Facebook player.
			GameObject.Find("Lobby").transform.Find("SocialPopups/SocialZoneFB").gameObject.SetActive(true);
			Assert.EndsWith("sent you coins", TextAt(Popups + "SocialZoneFB/CollectGifts/Title"));
			Assert.Equal((gifts / 100).ToString("#,##0"), TextAt(Popups + "SocialZoneFB/CollectGifts/Amount"));
			Assert.Null(GameObject.Find(Popups + "SocialZoneFB/NoPending"));

			Click(Popups + "SocialZoneFB/CollectGifts/Action");

			Assert.True(TestClient.WaitFor(() => GameObject.Find(Popups + "SocialZoneFB/NoPending") != null));
			Assert.Null(GameObject.Find(Popups + "SocialZoneFB/CollectGifts"));
			Assert.Empty(Player().Gifts);
			Assert.Equal(credits + gifts, Player().Credits);
			Assert.True(TestClient.WaitFor(() => TextAt("Lobby/TopBar/Credits") == ((credits + gifts) / 100).ToString("#,##0"), 5f));
			Assert.Equal(0, TestClient.Client.SocialService.SocialZoneFeatureData.CollectGiftData.TotalGiftsCreditCollected);
			Click(Popups + "SocialZoneFB/Close");
			Assert.True(TestClient.WaitFor(() => GameObject.Find(Popups + "SocialZoneFB") == null, 5f));
		}

		/// <summary>
		/// The request dialog the sign-in stand-in refuses ends in the zone's failure event and
		/// nothing reaches the server; the server's answer to the request sent after a dialog
		/// excludes the friends it went to.
		/// </summary>
		[Theory]
		[InlineData(ZoneType.SendGifts, QHSUpdateExcludedFriendsRequest.RequestType.gift)]
		[InlineData(ZoneType.InvitableFriend, QHSUpdateExcludedFriendsRequest.RequestType.Invite)]
		[InlineData(ZoneType.AskForHelp, QHSUpdateExcludedFriendsRequest.RequestType.AskForHelp)]
		public void ARequestToFriendsIsRefusedByTheDialogAndTheFriendsSentToAreExcluded (ZoneType zone, QHSUpdateExcludedFriendsRequest.RequestType type)
		{
			InLobby();
			IQHSSocialService social = TestClient.Client.SocialService;
			List<ZoneType> succeeded = new List<ZoneType>();
			UnityEngine.Events.UnityAction<QHSSocialZoneOnSuccessEvent> onSuccess = e => succeeded.Add(e.SocialZoneType);
			TestClient.Client.Add(onSuccess);
			int refusals = Refusals();
			string[] friends = { "fb-" + zone + "-1", "fb-" + zone + "-2" };
			List<QHSBasePlayerInfoData> to = friends.Select(id => new QHSBasePlayerInfoData { FirstName = id, FacebookId = id }).ToList();
			int available = social.SocialZoneFeatureData.CollectGiftData.GiftsAvailable;
			try
			{
				if (zone == ZoneType.SendGifts) social.SendGifts(Analytics.SocialSource.SendButton, to);
				else if (zone == ZoneType.InvitableFriend) social.InviteFriends(Analytics.SocialSource.InviteButton, true, to);
				else social.AskForHelp(to);
				Assert.Equal(refusals + 1, Refusals());
				Assert.Empty(succeeded);
				Assert.DoesNotContain(friends[0], Player().Gifted.Concat(Player().Invited).Concat(Player().Asked));

				bool answered = false;
				TestClient.Client.ServerService.Send<QHSServerResponse>(new QHSUpdateExcludedFriendsRequest(type, TestClient.Client.Account.PlayerInfo.ID, friends), null, r => answered = true, null, null);
				Assert.True(TestClient.WaitFor(() => answered, 10f));
			}
			finally
			{
				TestClient.Client.Remove(onSuccess);
			}
			QHSGiftRequestsData gifts = social.SocialZoneFeatureData.CollectGiftData;
			string[] excluded = zone == ZoneType.SendGifts ? gifts.AlreadyGiftedFriends
				: zone == ZoneType.InvitableFriend ? social.SocialZoneFeatureData.InvitesData.AlreadyInvitedFriends : gifts.AlreadyAskedForHelpFriends;
			Assert.Subset(new HashSet<string>(excluded), new HashSet<string>(friends));
			Assert.Equal(zone == ZoneType.SendGifts ? available - 2 : available, gifts.GiftsAvailable);
		}

		[Fact]
		public void TheInviteListSendsItsSelectionToTheRefusedDialog ()
		{
			InLobby();
			// The invite list as the lobby's invite button opens it for a Facebook player with two invitable friends, both selected.
			var social = TestClient.Client.SocialService;
			var friendList = typeof(QHSSocialService).GetProperty("InvitableFriendList");
			object before = friendList.GetValue(social);
			friendList.SetValue(social, new List<QHSBasePlayerInfoData> { new QHSBasePlayerInfoData { FirstName = "Ann", FacebookId = "fb-ann" }, new QHSBasePlayerInfoData { FirstName = "Bob", FacebookId = "fb-bob" } });
			try
			{
				GameObject.Find("Lobby").transform.Find("SocialPopups/InviteFriendsFB").gameObject.SetActive(true);
				int refusals = Refusals();

				// Bob taken off the selection, the dialog is opened for Ann alone.
				Click(Popups + "InviteFriendsFB/Friends/Friend2/Toggle");
				Click(Popups + "InviteFriendsFB/Invite");

				Assert.Equal(new[] { "fb-ann" }, FB.RequestedTo);
				Assert.Equal(refusals + 1, Refusals());
			}
			finally
			{
				friendList.SetValue(social, before);
			}
			Click(Popups + "InviteFriendsFB/Close");
			Assert.True(TestClient.WaitFor(() => GameObject.Find(Popups + "InviteFriendsFB") == null, 5f));
		}

		[Fact]
		public void APictureShowsOnceItsAddressIsDownloaded ()
		{
			InLobby();
			// The guest's own picture is asked of the graph API, which the sign-in stand-in refuses.
			Assert.Null(GameObject.Find("Lobby/TopBar/Profile/Picture"));

			GameObject.Find("Lobby/TopBar/Profile").GetComponent<QHSPlayerImageViewController>().SetData(new QHSBasePlayerInfoData { FirstName = "Ann", FriendsImageURL = TestClient.Server.BaseAddress + "share/daily.png" });

			Assert.True(TestClient.WaitFor(() => GameObject.Find("Lobby/TopBar/Profile/Picture") != null, 10f));
			Assert.NotNull(GameObject.Find("Lobby/TopBar/Profile/Picture").GetComponent<RawImage>().texture);
		}
	}
}
