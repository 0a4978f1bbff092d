/*
 * Sends requests through the client's server service and waits until each one answers or fails.
 * The first test shows an error answer in the lobby as the client's general error popup. The
 * second runs a player on a new temporary data folder that already holds a large file at the lobby
 * bundle's cache path.
 */
using System;
using System.IO;
using RENNOTIA.Client;
using RENNOTIA.Client.QHS;
using UnityEngine;
using Xunit;

namespace RENNOTIA.Tests
{
	public class ServerTests
	{
		/// <summary>
		/// Returns the typed answer, or null with the failure in error. If neither arrives, the
		/// assert message carries up to the last twelve log lines.
		/// </summary>
		static T Send<T> (Func<ISGServerRequest> request, out Exception error) where T : class, ISGServerResponse
		{
			T answer = null;
			Exception failure = null;
			TestClient.Client.ServerService.Send<T>(request(), null, r => answer = r, null, e => failure = e);
			Assert.True(TestClient.WaitFor(() => answer != null || failure != null), string.Join("\n", TestClient.Log.GetRange(Math.Max(0, TestClient.Log.Count - 12), Math.Min(12, TestClient.Log.Count))));
			error = failure;
			return answer;
		}

		[Fact]
		public void AnErrorAnswerReachesTheClientsErrorPath ()
		{
			Exception error;
			var response = Send<QHSPlayerInfoResponse>(() => new QHSPlayerInfoRequest(987654321), out error);

			Assert.Null(response);
			Assert.Equal(2, Assert.IsType<SGServerErrorException>(error).Error.Error);

			// Shown as the client's callers show it: the general error, with its one button.
			TestClient.Lobby();
			TestClient.Client.Popups.AddPopup(QHSPopupService.PopupPriority.Error, QHSPopupService.Templates.GenerateExceptionPopup(error));
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/SystemPopup/Main") != null));
			Assert.Null(GameObject.Find("Canvas/SystemPopup/Optional"));
			TestClient.Click("Canvas/SystemPopup/Main");
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/SystemPopup") == null));
		}

		[Fact]
		public void ALongerFileLeftAtABundlesCachePathDoesNotSpoilTheDownloadedBundle ()
		{
			string data = Path.Combine(Path.GetTempPath(), "rennotia-tests-" + Guid.NewGuid().ToString("N"));
			string stale = Path.Combine(data, "AssetBundles", "Client", TestClient.Client.BuildTarget.ToString(), "lobby.unity3d");
			Directory.CreateDirectory(Path.GetDirectoryName(stale));
			// 1 << 20 gives 1,048,576 spaces, followed by five more characters.
			File.WriteAllText(stale, new string(' ', 1 << 20) + "stale");
			try
			{
				string screen = TestClient.Player(data, "waitfor TrackItem_1\nwait 1\nscreen\n");

				Assert.Contains("Title \"RebelWild\"", screen);
			}
			finally
			{
				// Removes the folder and all its contents, even when the player or an assert
				// throws.
				Directory.Delete(data, true);
			}
		}
	}
}
