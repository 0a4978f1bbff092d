using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using RENNOTIA.Client.QHS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static RENNOTIA.Tests.TestClient;

namespace RENNOTIA.Tests
{
	/// <summary>
	/// Facebook players: the welcome popup's Facebook login on a fresh device, and the test client connected from the
	/// guest's connect offer, with the friends of its friends file: the social zone (collecting the gifts on the server,
	/// the gift and help requests to the friends that play, the invite list), the pictures, a share and the sign-out.
	/// The test client is a guest again after the class.
	/// </summary>
	public class SocialTests : IClassFixture<SocialTests.GuestAfterwards>
	{
		const string Popups = "Lobby/SocialPopups/";
		/// <summary>Two friends that play and two that do not, as the host's user writes them.</summary>
		const string Friends = "[{\"id\": \"1001\", \"name\": \"Ann\", \"installed\": true}, {\"id\": \"1002\", \"name\": \"Bob\", \"installed\": true}, {\"id\": \"1003\", \"name\": \"Cid\"}, {\"id\": \"1004\", \"name\": \"Dan\"}]";

		public class GuestAfterwards : IDisposable
		{
			public void Dispose ()
			{
				if (FB.IsLoggedIn) SignOut();
			}
		}

		static RENNOTIA.Server.Player Player ()
		{
			return TestClient.Server.GetPlayer(TestClient.Client.Account.PlayerInfo.ID);
		}

		static void InLobby ()
		{
			Assert.True(TestClient.WaitFor(() => GameObject.Find("TrackItem_1") != null && TestClient.Client.Account.IsLoggedIn, 30f));
		}

		/// <summary>The test client as a Facebook player in its lobby, connected from the guest's offer, nothing over the lobby.</summary>
		static void FacebookPlayer ()
		{
			InLobby();
			if (TestClient.Client.Account.PlayerInfo.LoginMethod != LoginMethod.Facebook)
			{
				File.WriteAllText(Path.Combine(Application.persistentDataPath, "facebook_friends.json"), Friends);
				TestClient.Lobby();
				Click("Lobby/BottomBar/SendGifts");
				Click(Popups + "SendGiftsNonFB/Connect");
				Assert.True(TestClient.WaitFor(() => TestClient.Client.Account.PlayerInfo.LoginMethod == LoginMethod.Facebook && TestClient.Client.Account.IsLoggedIn, 30f), "connected");
				Assert.True(TestClient.WaitFor(() => GameObject.Find(Popups + "SendGiftsNonFB") == null, 5f));
			}
			TestClient.Lobby();
		}

		/// <summary>Signs out from the settings; the loader logs the device's guest in again.</summary>
		static void SignOut ()
		{
			TestClient.Lobby();
			Click("Lobby/TopBar/Menu");
			Click("Lobby/Settings/SignOut");
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/StartClientLoader") != null, 30f));
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/StartClientLoader") == null && GameObject.Find("TrackItem_1") != null && TestClient.Client.Account.IsLoggedIn, 60f), "the guest is back");
		}

		[Fact]
		public void TheWelcomePopupsFacebookLogsInAsTheDevicesFacebookUser ()
		{
			InLobby();
			string data = Path.Combine(Path.GetTempPath(), "rennotia-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(data);
			File.WriteAllText(Path.Combine(data, "facebook_friends.json"), Friends);
			JObject settings = TestClient.Server.GameSettings;
			settings["auto_login"] = false;
			try
			{
				string screen = TestClient.Player(data, "waitfor Canvas/WelcomePopup/Facebook\nclick Canvas/WelcomePopup/Facebook\nwaitfor Lobby/Slots/TrackItem_1\nwait 1\nscreen\n");

				Assert.Contains("Title \"RebelWild\"", screen);
				JObject prefs = JObject.Parse(File.ReadAllText(Path.Combine(data, "PlayerPrefs.json")));
				RENNOTIA.Server.Player player = TestClient.Server.GetPlayer((int)prefs["PlayerId"]);
				Assert.Equal((string)prefs["FB.UserId"], player.FacebookId);
				Assert.Null(player.GuestUuid);
				Assert.True(player.Credits >= 100000, "the registration bonus");
			}
			finally
			{
				settings["auto_login"] = true;
				Directory.Delete(data, true);
			}
		}

		[Fact]
		public void CollectAllTakesTheGiftsAndMovesTheCreditsOnTheServer ()
		{
			FacebookPlayer();
			long gifts = Player().Gifts.Sum(g => (long)g["amount"]);
			long credits = Player().Credits;
			Assert.True(gifts > 0);
			Click("Lobby/BottomBar/SocialZone");
			Assert.EndsWith("sent you coins", TextAt(Popups + "SocialZoneFB/CollectGifts/Title"));
			Assert.Equal((gifts / 100).ToString("#,##0"), TextAt(Popups + "SocialZoneFB/CollectGifts/Amount"));

			Click(Popups + "SocialZoneFB/CollectGifts/Action");

			Assert.True(TestClient.WaitFor(() => GameObject.Find(Popups + "SocialZoneFB/CollectGifts") == null && !Player().Gifts.Any()));
			Assert.Equal(credits + gifts, Player().Credits);
			Assert.True(TestClient.WaitFor(() => TextAt("Lobby/TopBar/Credits") == ((credits + gifts) / 100).ToString("#,##0"), 5f));
			Click(Popups + "SocialZoneFB/Close");
			Assert.True(TestClient.WaitFor(() => GameObject.Find(Popups + "SocialZoneFB") == null, 5f));
		}

		/// <summary>A row's request goes through the request dialog to the friends that play; the server excludes them, and the row is gone when the zone opens again.</summary>
		[Theory]
		[InlineData("SendGifts")]
		[InlineData("AskForHelp")]
		public void ARowsRequestGoesToTheFriendsThatPlayAndTheServerExcludesThem (string row)
		{
			FacebookPlayer();
			Click("Lobby/BottomBar/SocialZone");

			Click(Popups + "SocialZoneFB/" + row + "/Action");

			List<string> excluded = row == "SendGifts" ? Player().Gifted : Player().Asked;
			Assert.True(TestClient.WaitFor(() => excluded.Count == 2, 10f), "the server's exclusion request");
			Assert.Equal(new[] { "1001", "1002" }, excluded.OrderBy(id => id));
			Assert.True(Logged("FB: request"));
			QHSGiftRequestsData gifts = TestClient.Client.SocialService.SocialZoneFeatureData.CollectGiftData;
			Assert.True(TestClient.WaitFor(() => (row == "SendGifts" ? gifts.AlreadyGiftedFriends : gifts.AlreadyAskedForHelpFriends).Length == 2, 5f));
			Click(Popups + "SocialZoneFB/Close");
			Assert.True(TestClient.WaitFor(() => GameObject.Find(Popups + "SocialZoneFB") == null, 5f));
			Click("Lobby/BottomBar/SocialZone");
			Assert.True(TestClient.WaitFor(() => GameObject.Find(Popups + "SocialZoneFB/Close") != null, 5f));
			Assert.Null(GameObject.Find(Popups + "SocialZoneFB/" + row));
			Click(Popups + "SocialZoneFB/Close");
			Assert.True(TestClient.WaitFor(() => GameObject.Find(Popups + "SocialZoneFB") == null, 5f));
		}

		[Fact]
		public void TheInviteListSendsItsSelectionToTheFriendsThatDoNotPlay ()
		{
			FacebookPlayer();
			Click("Lobby/BottomBar/Friends");
			Assert.Equal("Cid", TextAt(Popups + "InviteFriendsFB/Friends/Friend1/Name"));
			Assert.Equal("Dan", TextAt(Popups + "InviteFriendsFB/Friends/Friend2/Name"));

			// Dan taken off the selection, the request goes to Cid alone.
			Click(Popups + "InviteFriendsFB/Friends/Friend2/Toggle");
			Click(Popups + "InviteFriendsFB/Invite");

			Assert.True(TestClient.WaitFor(() => Player().Invited.Count > 0, 10f), "the server's exclusion request");
			Assert.Equal(new[] { "1003" }, Player().Invited);
			Assert.True(TestClient.WaitFor(() => TestClient.Client.SocialService.SocialZoneFeatureData.InvitesData.AlreadyInvitedFriends.Contains("1003"), 5f));
			if (GameObject.Find(Popups + "InviteFriendsFB") != null) Click(Popups + "InviteFriendsFB/Close");
			Assert.True(TestClient.WaitFor(() => GameObject.Find(Popups + "InviteFriendsFB") == null, 5f));
		}

		[Fact]
		public void TheFacebookPlayersPictureIsDownloadedFromTheAddressTheGraphGives ()
		{
			FacebookPlayer();

			Assert.True(TestClient.WaitFor(() => GameObject.Find("Lobby/TopBar/Profile/Picture") != null, 10f));
			Assert.NotNull(GameObject.Find("Lobby/TopBar/Profile/Picture").GetComponent<RawImage>().texture);
		}

		[Fact]
		public void TheDailyBonusOfAFacebookPlayerSharesTheServersShareDataToTheFeed ()
		{
			FacebookPlayer();
			RENNOTIA.Server.Player player = Player();
			player.DailyNext = DateTime.UtcNow;
			JObject bonus = (JObject)typeof(RENNOTIA.Server.GameServer).GetMethod("DailyBonus", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(TestClient.Server, new object[] { player, DateTime.UtcNow });
			StartScreenParams screen = new StartScreenParams(QHSDailyBonusController.AssetName) { Bundle = new Dictionary<string, object> { { QHSDailyBonusController.DataBundleKey, bonus.ToObject<QHSDailyBonusFeatureData>() } } };
			TestClient.Client.StartCoroutine(TestClient.Client.Screens.StartScreen<QHSScreenViewController>(screen));

			Click("Canvas/DailyBonus/Share");

			Assert.True(TestClient.WaitFor(() => Logged("FB: feed " + FB.UserId + "_"), 10f), "the feed dialog");
			string feed;
			lock (TestClient.Log) feed = TestClient.Log.Last(line => line.Contains("FB: feed"));
			Assert.Contains(TestClient.Server.BaseAddress + "share/" + player.Id + "/daily \"" + player.FirstName + " plays slots\"", feed);
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/DailyBonus") == null, 10f));
		}

		[Fact]
		public void ASignOutSignsTheFacebookUserOutAndConnectingAgainIsTheSamePlayer ()
		{
			FacebookPlayer();
			int id = TestClient.Client.Account.PlayerInfo.ID;

			SignOut();

			Assert.False(FB.IsLoggedIn);
			Assert.Equal(LoginMethod.Guest, TestClient.Client.Account.PlayerInfo.LoginMethod);
			Assert.Null(Player().FacebookId);
			FacebookPlayer();
			Assert.Equal(id, TestClient.Client.Account.PlayerInfo.ID);
		}
	}
}
