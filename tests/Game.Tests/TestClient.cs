using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using Newtonsoft.Json.Linq;
using RENNOTIA.Client.QHS;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Player;
using RENNOTIA.Server;
using UnityEngine;
using UnityEngine.UI;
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
			s_server = new GameServer();
			s_server.Log = null;
			s_server.Start(0);
			string assets = Path.Combine(Path.GetTempPath(), "rennotia-tests-" + Guid.NewGuid().ToString("N"));
			foreach (string file in Directory.GetFiles(Assets, "*", SearchOption.AllDirectories))
			{
				string target = assets + file.Substring(Assets.Length);
				Directory.CreateDirectory(Path.GetDirectoryName(target));
				File.Copy(file, target);
			}
			foreach (string settings in new[] { Path.Combine(assets, "Configuration.json"), Path.Combine(assets, "Resources", "FacebookSettings.json") })
			{
				File.WriteAllText(settings, File.ReadAllText(settings).Replace("127.0.0.1:8090", "127.0.0.1:" + s_server.Port));
			}
			UnityEngine.Debug.Output = line => { lock (Log) Log.Add(line); };
			s_host = new Host(assets, Path.Combine(assets, "data"));
			s_host.WaitFor(() => GameObject.Find("Lobby/TopBar/Credits") != null, 60f);
		}

		/// <summary>The project's assets folder, found upwards from the test binaries.</summary>
		static string Assets
		{
			get
			{
				string root = AppContext.BaseDirectory;
				while (!Directory.Exists(Path.Combine(root, "assets"))) root = Path.GetDirectoryName(root);
				return Path.Combine(root, "assets");
			}
		}

		/// <summary>A slot document the games ship, by its path under assets/Resources/Slots (RebelWild/RebelWild96.json).</summary>
		public static JObject SlotDocument (string path)
		{
			return JObject.Parse(File.ReadAllText(Path.Combine(Assets, "Resources", "Slots", path)));
		}

		public static string TextAt (string path)
		{
			GameObject go = GameObject.Find(path);
			return go == null ? null : go.GetComponent<Text>().text;
		}

		/// <summary>Clicks the object at that path, as the host's click does, once it shows.</summary>
		public static void Click (string path)
		{
			Assert.True(WaitFor(() => GameObject.Find(path) != null), path);
			Host.Click(path);
		}

		/// <summary>The server's answer to a guest login from the device with that uuid, sent as the client sends it (a new uuid makes a new player).</summary>
		public static JObject GuestLogin (string uuid)
		{
			using (HttpClient http = new HttpClient())
			{
				return JObject.Parse(http.GetStringAsync(Server.BaseAddress + "player/login/guest/" + uuid + "?uuid=" + uuid + "&platform=android").Result);
			}
		}

		/// <summary>Runs the host example beside the test client, on the test client's assets, with these commands; gives back what it printed.</summary>
		public static string Player (string data, string commands)
		{
			ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Player.dll") + "\" \"" + Application.dataPath + "\" \"" + data + "\"")
			{
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
				UseShellExecute = false
			};
			using (Process player = Process.Start(start))
			{
				player.ErrorDataReceived += (s, e) => { };
				player.BeginErrorReadLine();
				player.StandardInput.Write(commands + "quit\n");
				player.StandardInput.Flush();
				string output = player.StandardOutput.ReadToEnd();
				Assert.True(player.WaitForExit(60000));
				return output;
			}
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
			Client.Broadcast(new QHSPopupService.FinishedShowingPopupsEvent());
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
			static readonly string[] Order = { "WildLoungeTests", "PopupTests", "SlotTests", "PlayboyHotZoneTests", "MissionsTests", "SdkTests", "DiamondWinnersAndCarnivoreCashTests", "StartTests", "SettingsTests", "LobbyTests", "SocialTests", "SlotLobbyTests", "BonusTests", "MayanTreasuresAndHandOfTheDevilTests", "ServerTests", "SlotLobbyGamesTests", "LuckyChestTests", "RewardsTests", "RichesOfTheKingsTests", "MajesticStagTests", "TournamentTests", "StoreTests", "QuitTests", "SlotProxyTests" };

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

		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		public const long Bankroll = 1000000;

		/// <summary>The next spin of the reel set lands on these stops (the reel set's cheat, as the games' cheats use it).</summary>
		public static void LandOn (HydraReelSet set, params int[] stops)
		{
			set.CheatAllReels(stops.Select(s => new[] { s }).ToArray());
			set.SetReelsToCheat();
		}

		/// <summary>
		/// What the lines of these shapes pay at bet per line 1 when every reel of the math document's
		/// main strips stops at the stop and shows the entries from the stop down, for a window with no
		/// wild or scatter: a line pays its first symbol for the run of it from the first reel. The
		/// shapes number the window's rows from 1 at the top visible row, as the reel sets take them.
		/// </summary>
		public static long LinePays (JObject math, int stop, int[][] shapes)
		{
			int[][] strips = math["ReelProbs"]["Main"].ToObject<int[][]>();
			long total = 0;
			foreach (int[] shape in shapes)
			{
				Func<int, int> at = reel => strips[reel][(stop + shape[reel] - 1) % strips[reel].Length];
				int count = 1;
				while (count < 5 && at(count) == at(0)) count++;
				total += math["Pays"][at(0)][count].Value<long>();
			}
			return total;
		}

		/// <summary>
		/// Loads the game (definition id) alone on the slot event bus, spins once (after the cheat, if
		/// any) and runs the frames until the spin is submitted and over; the credits must have moved by
		/// the win minus the bet. Without insta-spins the game plays its presentation and waits for taps.
		/// </summary>
		public static void Spin<TGame, TController> (int id, long totalBet, string cheat, Action<TController> listen, Action<TGame, TController> check, bool instaSpins = true)
			where TGame : HydraReelSlotGame where TController : SGSlotGameController<TGame>
		{
			using (var slot = new Slot<TGame, TController>(id, totalBet, instaSpins))
			{
				if (listen != null) listen(slot.Interface);
				if (cheat != null) slot.Cheat(cheat);
				slot.Spin(120f);

				Assert.Equal(1, slot.Submits);
				Assert.Equal(Bankroll - totalBet + slot.Interface.AccumulatedPayout, slot.Interface.Bankroll);
				check(slot.Game, slot.Interface);
			}
		}

		/// <summary>
		/// A game (definition id) loaded through its game controller alone on the slot event bus, with
		/// bet per line 1, its spins submitted at once; disposed, it is unloaded and the client's
		/// listeners go back on the bus.
		/// </summary>
		public class Slot<TGame, TController> : IDisposable where TGame : HydraReelSlotGame where TController : SGSlotGameController<TGame>
		{
			public readonly GameObject Object;
			public readonly TGame Game;
			public readonly TController Interface;
			public int Submits, BonusesStarted, BonusesEnded;

			/// <summary>The listeners the client keeps on the slot event bus, set aside while the test's game runs alone on it.</summary>
			readonly Dictionary<SlotEventTypes, SlotEventDispatcher.EventHandler> m_clientListeners;

			static Dictionary<SlotEventTypes, SlotEventDispatcher.EventHandler> Listeners
			{
				get { return (Dictionary<SlotEventTypes, SlotEventDispatcher.EventHandler>)typeof(SlotEventDispatcher).GetField("m_listeners", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null); }
			}

			public Slot (int id, long totalBet, bool instaSpins = true)
			{
				WaitFor(() => GameObject.Find("TrackItem_1") != null, 30f);
				m_clientListeners = new Dictionary<SlotEventTypes, SlotEventDispatcher.EventHandler>(Listeners);
				Listeners.Clear();
				Object = new GameObject(typeof(TGame).Name + "Test");
				Game = Object.AddComponent<TGame>();
				typeof(HydraReelSlotGame).GetField("bInstaSpinsEnabled", Any).SetValue(Game, instaSpins);
				Interface = Object.AddComponent<TController>();
				try
				{
					Interface.CheatsEnabled = true;
					Exception error = null;
					Interface.OnLoadException.AddListener((i, e) => error = e);
					Interface.StartCoroutine(Interface.DoLoad(SGSlotGameDefinitions.Instance[id], Bankroll, 1, new long[] { 1, 2, 5 }));
					Assert.True(WaitFor(() => Interface.IsLoaded || error != null, 20f), typeof(TGame).Name + " loads");
					Assert.Null(error);
					Assert.True(WaitFor(() => Interface.TotalBet == totalBet, 5f));
				}
				catch
				{
					Dispose();
					throw;
				}
				Interface.OnDoSubmitSpin.AddListener((i, done) => { Submits++; done(true); });
				Interface.OnBonusStarted.AddListener(i => BonusesStarted++);
				Interface.OnBonusEnded.AddListener(i => BonusesEnded++);
			}

			public void Cheat (string name)
			{
				var window = (HydraCheatWindow)typeof(HydraReelSlotGame).GetField("pCheatWindow", Any).GetValue(Game);
				Assert.True(window.PressCheat(name));
			}

			/// <summary>Spins from the dashboard and runs the frames until the spin is submitted and over.</summary>
			public void Spin (float seconds)
			{
				int submits = Submits;
				Interface.Spin();
				Assert.True(WaitForFast(() => Submits > submits && Interface.SpinState == ISGSlotGameInterfaceSpinState.Idle, seconds), "the spin ends");
			}

			public void Dispose ()
			{
				Interface.Unload();
				UnityEngine.Object.Destroy(Object);
				Host.Frame();
				foreach (var pair in m_clientListeners)
				{
					SlotEventDispatcher.EventHandler current;
					Listeners.TryGetValue(pair.Key, out current);
					Listeners[pair.Key] = pair.Value + current;
				}
			}
		}
	}
}
