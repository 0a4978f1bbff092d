/*
 * Drives the client as a Facebook player: the welcome popup's login in a separate player run, and
 * the test client connected from the guest's connect offer. Friends come from a JSON file written
 * into the data path, and the tests check the social zone, the invite list, the profile picture,
 * feed shares and sign-out against the server's player record. FacebookPlayer connects only once
 * and later calls reuse that connection, so the tests can run in any order; the class fixture
 * signs out after the last test so the following classes find a guest.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using RENNOTIA.Client.QHS;
using RENNOTIA.Client.QHS.Services;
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
		/// <summary>Two friends that play and 52 that do not (F01 ... F51, Zoe), as the host's user writes them.</summary>
		static readonly string Friends = "[{\"id\": \"1001\", \"name\": \"Ann\", \"installed\": true}, {\"id\": \"1002\", \"name\": \"Bob\", \"installed\": true}"
			+ string.Concat(Enumerable.Range(1, 52).Select(i => ", {\"id\": \"" + (3000 + i) + "\", \"name\": \"" + (i < 52 ? "F" + i.ToString("00") : "Zoe") + "\"}")) + "]";

		/// <summary>
		/// xUnit creates this fixture once for the class and disposes it after all of its tests. It
		/// signs out only if a Facebook session is still open.
		/// </summary>
		public class GuestAfterwards : IDisposable
		{
			public void Dispose ()
			{
				if (FB.IsLoggedIn) SignOut();
			}
		}

		/// <summary>
		/// The record is fetched on every call because the client's player id changes when the
		/// login method changes.
		/// </summary>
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
			// The connect runs only when the client is not yet a Facebook player, so later tests
			// in the class reuse the first connection.
			if (TestClient.Client.Account.PlayerInfo.LoginMethod != LoginMethod.Facebook)
			{
				// The friends file is written before the connect, so the friends are in place when
				// the Facebook login happens.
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
			// The loader must first appear and then go away with the lobby shown and the login
			// done; waiting only for the lobby could pass before the sign-out has started.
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
			// With auto_login off, the fresh player stops at the welcome popup instead of logging
			// in as a guest. GameSettings is shared, so the finally block turns it back on.
			settings["auto_login"] = false;
			try
			{
				string screen = TestClient.Player(data, "waitfor Canvas/WelcomePopup/Facebook\nclick Canvas/WelcomePopup/Facebook\nwaitfor Lobby/Slots/TrackItem_1\nwait 1\nscreen\n");

				Assert.Contains("Title \"RebelWild\"", screen);
				// The separate run's PlayerPrefs.json gives the server player it became and its
				// Facebook user id.
				JObject prefs = JObject.Parse(File.ReadAllText(Path.Combine(data, "PlayerPrefs.json")));
				RENNOTIA.Server.Player player = TestClient.Server.GetPlayer((int)prefs["PlayerId"]);
				Assert.Equal((string)prefs["FB.UserId"], player.FacebookId);
				// A null GuestUuid shows the player was created by the Facebook login and not
				// converted from a guest.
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
			// Gift amounts are summed on the server first. The popup shows the total divided by
			// 100 with thousands separators, so 250000 reads "2,500".
			long gifts = Player().Gifts.Sum(g => (long)g["amount"]);
			long credits = Player().Credits;
			Assert.True(gifts > 0);
			Click("Lobby/BottomBar/SocialZone");
			Assert.EndsWith("sent you coins", TextAt(Popups + "SocialZoneFB/CollectGifts/Title"));
			Assert.Equal((gifts / 100).ToString("#,##0"), TextAt(Popups + "SocialZoneFB/CollectGifts/Amount"));

			Click(Popups + "SocialZoneFB/CollectGifts/Action");

			// Both the popup closing and the server's gift list emptying are awaited, since the
			// collect request finishes after the click.
			Assert.True(TestClient.WaitFor(() => GameObject.Find(Popups + "SocialZoneFB/CollectGifts") == null && !Player().Gifts.Any()));
			Assert.Equal(credits + gifts, Player().Credits);
			// The top bar shows the new total divided by 100 using integer division, in the same
			// format as the gift amount.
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
			// Only the two friends that have the game installed are sent the request and excluded.
			Assert.Equal(new[] { "1001", "1002" }, excluded.OrderBy(id => id));
			Assert.True(Logged("FB: request"));
			QHSGiftRequestsData gifts = TestClient.Client.SocialService.SocialZoneFeatureData.CollectGiftData;
			// The client's own copy of the exclusions must also list both friends, since that is
			// what hides the row later.
			Assert.True(TestClient.WaitFor(() => (row == "SendGifts" ? gifts.AlreadyGiftedFriends : gifts.AlreadyAskedForHelpFriends).Length == 2, 5f));
			Click(Popups + "SocialZoneFB/Close");
			Assert.True(TestClient.WaitFor(() => GameObject.Find(Popups + "SocialZoneFB") == null, 5f));
			Click("Lobby/BottomBar/SocialZone");
			Assert.True(TestClient.WaitFor(() => GameObject.Find(Popups + "SocialZoneFB/Close") != null, 5f));
			// With every playing friend excluded, the row is not built when the zone opens again.
			Assert.Null(GameObject.Find(Popups + "SocialZoneFB/" + row));
			Click(Popups + "SocialZoneFB/Close");
			Assert.True(TestClient.WaitFor(() => GameObject.Find(Popups + "SocialZoneFB") == null, 5f));
		}

		/// <summary>The list shows the first 50 of the friends that do not play, all ticked; Zoe, found by a search, is past the cap: the toast, and she stays unticked.</summary>
		[Fact]
		public void TheInviteListSendsItsFiftyTickedFriendsAndAFiftyFirstShowsTheToast ()
		{
			FacebookPlayer();
			const string List = Popups + "InviteFriendsFB/";
			Click("Lobby/BottomBar/Friends");
			// Finds a row's toggle by its 1-based position in the list.
			Func<int, Toggle> toggle = n => GameObject.Find(List + "Friends/Friend" + n + "/Toggle").GetComponent<Toggle>();
			Assert.Equal("F50", TextAt(List + "Friends/Friend50/Name"));
			// Exactly the first 50 rows are ticked; the 51st friend and the last friend are beyond
			// the cap.
			Assert.All(Enumerable.Range(1, 50), n => Assert.True(toggle(n).isOn));

			// The search narrows the list to one row, so the last friend becomes Friend1.
			Host.Type(List + "Search", "zoe");
			Assert.Equal("Zoe", TextAt(List + "Friends/Friend1/Name"));
			Assert.Null(GameObject.Find(List + "Friends/Friend2"));
			Assert.False(toggle(1).isOn);
			// Ticking past the cap is refused: the toast shows and the toggle stays off.
			Click(List + "Friends/Friend1/Toggle");
			Assert.NotNull(GameObject.Find(List + "Toast/Panel"));
			Assert.False(toggle(1).isOn);

			// Clearing the search restores the full list before Invite sends the ticked friends.
			Host.Type(List + "Search", "");
			Click(List + "Invite");

			string[] fifty = Enumerable.Range(3001, 50).Select(id => id.ToString()).ToArray();
			Assert.True(TestClient.WaitFor(() => Player().Invited.Count > 0, 10f), "the server's exclusion request");
			Assert.Equal(fifty, Player().Invited.OrderBy(id => id));
			Assert.True(TestClient.WaitFor(() => TestClient.Client.SocialService.SocialZoneFeatureData.InvitesData.AlreadyInvitedFriends.Length == 50, 5f));
			Assert.True(TestClient.WaitFor(() => GameObject.Find(Popups + "InviteFriendsFB") == null, 5f));
		}

		/// <summary>A Facebook player's lucky-chest reward offers Share, ticked; its Collect shares the server's lucky_chest post.</summary>
		[Fact]
		public void TheLuckyChestRewardOfAFacebookPlayerSharesTheServersShareDataToTheFeed ()
		{
			FacebookPlayer();
			var player = (QHSPlayerInfoData)TestClient.Client.Account.PlayerInfo;
			while (Player().MissionStatus != "completed") LuckyChestTests.Spin(player);
			long credits = Player().Credits;
			TestClient.Client.Get<QHSMissionsAndRewardsService>().ClaimLuckyChestRewards();

			Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/LuckyChestReward/Share/CheckMark") != null), "Share, ticked");
			Assert.True(Player().Credits > credits, "the reward is credited");
			Click("Canvas/LuckyChestReward/Collect");
			// The first log line is the feed dialog for this user; the second holds the server's
			// share address for the player's lucky_chest post.
			Assert.True(TestClient.WaitFor(() => Logged("FB: feed " + FB.UserId + "_") && Logged(TestClient.Server.BaseAddress + "share/" + player.ID + "/lucky_chest \""), 10f), "the feed dialog");
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/LuckyChestReward") == null, 10f));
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
			// The server's private DailyBonus builds the bonus data through reflection, as the
			// server would answer it. DailyNext was set to now so the bonus is due.
			JObject bonus = (JObject)typeof(RENNOTIA.Server.GameServer).GetMethod("DailyBonus", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(TestClient.Server, new object[] { player, DateTime.UtcNow });
			StartScreenParams screen = new StartScreenParams(QHSDailyBonusController.AssetName) { Bundle = new Dictionary<string, object> { { QHSDailyBonusController.DataBundleKey, bonus.ToObject<QHSDailyBonusFeatureData>() } } };
			TestClient.Client.StartCoroutine(TestClient.Client.Screens.StartScreen<QHSScreenViewController>(screen));

			Click("Canvas/DailyBonus/Share");

			Assert.True(TestClient.WaitFor(() => Logged("FB: feed " + FB.UserId + "_"), 10f), "the feed dialog");
			string feed;
			// The last feed line is the one from this share, even if earlier tests logged feeds
			// too.
			lock (TestClient.Log) feed = TestClient.Log.Last(line => line.Contains("FB: feed"));
			// The post's address is share/<id>/daily, followed by the quoted caption "<first name>
			// plays slots".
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
			// Sign-out removes the Facebook id from the server's player record.
			Assert.Null(Player().FacebookId);
			FacebookPlayer();
			// Connecting again links back to the same server player.
			Assert.Equal(id, TestClient.Client.Account.PlayerInfo.ID);
		}
	}
}
