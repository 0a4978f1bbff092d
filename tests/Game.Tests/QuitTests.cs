using RENNOTIA.Client;
using RENNOTIA.Player;
using UnityEngine;
using Xunit;

namespace RENNOTIA.Tests
{
	/// <summary>
	/// The quit from the lobby and a start after it, on the test client's data folder (so it comes late in the order).
	/// </summary>
	public class QuitTests
	{
		/// <summary>The device starts the app again, after its quit, with that scene: everything is gone but the data folder.</summary>
		internal static void Restart (string scene)
		{
			string assets = Application.dataPath, data = Application.persistentDataPath;
			Engine.Stop();
			SGSingleton<SGGlobals>.Instance.Client = null;
			new Host(assets, data, scene);
			Assert.True(TestClient.WaitFor(() => SGSingleton<SGGlobals>.Instance.Client != null, 10f));
		}

		[Fact]
		public void TheCheatsSettingIsSavedAtTheQuitAndHoldsAfterARestart ()
		{
			TestClient.Lobby();
			TestClient.Host.Click("Lobby/TopBar/Menu");
			TestClient.Host.Click("Lobby/Settings/Cheats/Toggle");
			TestClient.Host.Click("Lobby/Settings/Close");
			TestClient.Host.Back();
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Lobby/LeavePopup/Yes") != null));
			TestClient.Host.Click("Lobby/LeavePopup/Yes");
			Assert.True(TestClient.Host.Quit);

			Restart("Scene.json");

			Assert.True(TestClient.Client.Settings.SlotCheatsActive.Value);
		}
	}
}
