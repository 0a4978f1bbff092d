/*
 * Drives the test client's start up to a shown lobby and checks what the lobby shows and what the
 * server served. It then starts the host example twice more as a separate program through
 * TestClient.Player, once on the client's own data folder and once on a fresh temporary one. Each
 * test first waits for the lobby, so the shared client and server are in a known state before
 * counters are read or server settings are changed.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static RENNOTIA.Tests.TestClient;

namespace RENNOTIA.Tests
{
	/// <summary>
	/// The way from the loader to the lobby: the test client's own start, and two more starts of the
	/// host example as a program, on the test client's data folder or a fresh one.
	/// </summary>
	public class LobbyTests
	{
		/// <summary>The test client in its lobby.</summary>
		static void InLobby ()
		{
			// Waits up to 30 seconds for the first slot tile and a non-empty credits label; both
			// must be present before the lobby counts as shown.
			Assert.True(TestClient.WaitFor(() => GameObject.Find("TrackItem_1") != null && !string.IsNullOrEmpty(TextAt("Lobby/TopBar/Credits")), 30f));
		}

		[Fact]
		public void TheStartLogsInAsAGuestDownloadsTheBundlesAndShowsTheLobby ()
		{
			InLobby();
			var player = TestClient.Server.GetPlayer(TestClient.Client.Account.PlayerInfo.ID);

			// The top bar shows credits divided by 100 with thousands separators: 1,234,500 server
			// credits read as "12,345".
			Assert.True(TestClient.WaitFor(() => TextAt("Lobby/TopBar/Credits") == (player.Credits / 100).ToString("#,##0"), 5f));
			Assert.True(TestClient.WaitFor(() => TextAt("Lobby/TopBar/Level/Rank") == "Level " + player.Level, 5f));
			Assert.Equal("RebelWild", TextAt("Lobby/Slots/TrackItem_1/Title"));
			Assert.True(GameObject.Find("TrackItem_1").GetComponent<Button>().interactable);
			// The lobby bundles were fetched exactly once and the loader's were never fetched.
			Assert.Equal(1, TestClient.Server.Downloads.Served("lobby"));
			Assert.Equal(0, TestClient.Server.Downloads.Served("loader"));
		}

		[Fact]
		public void ASecondStartLoadsTheCachedBundlesWithoutDownloadingThem ()
		{
			InLobby();
			int served = TestClient.Server.Downloads.Served("lobby");

			// The script waits for the first tile, pauses a second and dumps the screen as text.
			// On the same data folder the bundles come from the cache, so the served count must
			// not move.
			string screen = TestClient.Player(Application.persistentDataPath, "waitfor TrackItem_1\nwait 1\nscreen\n");

			Assert.Contains("Title \"RebelWild\"", screen);
			Assert.Contains("Credits \"", screen);
			Assert.Equal(served, TestClient.Server.Downloads.Served("lobby"));
		}

		[Fact]
		public void AMustUpdateFeatureWithAHigherMinimumVersionStopsAtTheMustUpdatePopup ()
		{
			InLobby();
			// A folder under the temporary path, unique per run, so this start has no cached data.
			string data = Path.Combine(Path.GetTempPath(), "rennotia-tests-" + Guid.NewGuid().ToString("N"));
			// One above the client's version code forces the must-update stop. The finally block
			// puts it back to 0 and deletes the folder so that later tests start normally.
			TestClient.Server.MinimumVersion = TestClient.Client.VersionCode + 1;
			try
			{
				string screen = TestClient.Player(data, "waitfor Canvas/StartClientLoader/MustUpdate\nwait 1\nscreen\n");

				Assert.Contains("MustUpdate", screen);
				Assert.Contains("Update [button]", screen);
				Assert.DoesNotContain("Lobby", screen);
			}
			finally
			{
				TestClient.Server.MinimumVersion = 0;
				Directory.Delete(data, true);
			}
		}
	}
}
