using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RENNOTIA.Client.QHS;
using RENNOTIA.Player;
using RENNOTIA.Server;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("RENNOTIA.Tests.TestClient+InOrder", "Game.Tests")]

namespace RENNOTIA.Tests
{
	/// <summary>
	/// One client for the test run, started by the host example from the shipped configuration,
	/// its server pointed at the server stand-in started in-process on a free port, once it shows the lobby.
	/// </summary>
	public static class TestClient
	{
		static Host s_host;
		static GameServer s_server;
		public static readonly List<string> Log = new List<string>();

		public static GameServer Server
		{
			get { Start(); return s_server; }
		}

		public static Host Host
		{
			get { Start(); return s_host; }
		}

		public static QHSClient Client
		{
			get { Start(); return (QHSClient)RENNOTIA.SGSingleton<RENNOTIA.Client.SGGlobals>.Instance.Client; }
		}

		static void Start ()
		{
			if (s_host != null) return;
			string root = AppContext.BaseDirectory;
			while (!Directory.Exists(Path.Combine(root, "assets"))) root = Path.GetDirectoryName(root);
			s_server = new GameServer();
			s_server.Log = null;
			s_server.Start(0);
			string assets = Path.Combine(Path.GetTempPath(), "rennotia-tests-" + Guid.NewGuid().ToString("N"));
			foreach (string file in Directory.GetFiles(Path.Combine(root, "assets"), "*", SearchOption.AllDirectories))
			{
				string target = assets + file.Substring(Path.Combine(root, "assets").Length);
				Directory.CreateDirectory(Path.GetDirectoryName(target));
				File.Copy(file, target);
			}
			string configuration = Path.Combine(assets, "Configuration.json");
			File.WriteAllText(configuration, File.ReadAllText(configuration).Replace("127.0.0.1:8090", "127.0.0.1:" + s_server.Port));
			UnityEngine.Debug.Output = line => { lock (Log) Log.Add(line); };
			s_host = new Host(assets, Path.Combine(assets, "data"));
			s_host.WaitFor(() => GameObject.Find("Lobby/TopBar/Credits") != null, 60f);
		}

		public static bool Logged (string text)
		{
			lock (Log) return Log.Exists(line => line.Contains(text));
		}

		/// <summary>The lobby on top, nothing queued: what other tests left over it is dropped and closed.</summary>
		public static void Lobby ()
		{
			Assert.True(WaitFor(() => Logged("Lobby ready event"), 30f));
			Client.Popups.Reset();
			Client.Popups.Block = false;
			IScreen closing = null;
			Assert.True(WaitFor(() =>
			{
				IScreen top = Client.Screens.CurrentScreen;
				if (top is QHSLobbyController) return true;
				if (top != null && top != closing)
				{
					closing = top;
					Client.StartCoroutine(Client.Screens.CloseScreen(top));
				}
				return false;
			}, 30f), "the lobby is the top screen");
		}

		/// <summary>The test classes share one client, so they run in a fixed order: one where each leaves the client as the next expects it.</summary>
		public class InOrder : ITestCollectionOrderer
		{
			static readonly string[] Order = { "SlotGames16Tests", "PopupTests", "SlotTests", "SlotGames15Tests", "MissionsTests", "SdkTests", "SlotGames17Tests", "StartTests", "SocialTests", "SettingsTests", "LobbyTests", "SlotLobbyTests", "BonusTests", "SlotGames15bTests", "ServerTests", "SlotLobbyGamesTests", "LuckyChestTests", "RewardsTests", "SlotGames16RichesTests", "SlotGames16MajesticStagTests", "TournamentTests", "StoreTests", "QuitTests", "SlotProxyTests" };

			public IEnumerable<ITestCollection> OrderTestCollections (IEnumerable<ITestCollection> collections)
			{
				return collections.OrderBy(c => { int i = Array.IndexOf(Order, c.DisplayName.Substring(c.DisplayName.LastIndexOf('.') + 1)); return i < 0 ? Order.Length : i; }).ThenBy(c => c.DisplayName);
			}
		}

		/// <summary>Runs the frames with the game's time twenty times faster (a slot's count-ups and celebrations) until the condition holds.</summary>
		public static bool WaitForFast (Func<bool> condition, float seconds)
		{
			Time.timeScale = 20f;
			try
			{
				return WaitFor(condition, seconds);
			}
			finally
			{
				Time.timeScale = 1f;
			}
		}

		/// <summary>Runs the frames until the condition holds or the time is up.</summary>
		public static bool WaitFor (Func<bool> condition, float seconds = 20f)
		{
			return Host.WaitFor(condition, seconds);
		}
	}
}
