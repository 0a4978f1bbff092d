// Stand-in for the game server and download server: answers the client's game-server requests over HTTP from in-memory players.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RENNOTIA.Server
{
	/// <summary>
	/// Every answer is {"status":"ok","player":{...},"features":{...}} plus the keys of the response class,
	/// or {"status":"error","reason":int}. Requests are handled one at a time under one lock.
	/// </summary>
	public class GameServer
	{
		public const int ErrorUnknownPath = 1;
		public const int ErrorUnknownPlayer = 2;
		public const int ErrorBadKey = 3;
		public const int ErrorNotEnoughCredits = 4;
		public const int ErrorNotYet = 5;
		public const int ErrorBadRequest = 6;
		public const int ErrorGameLocked = 7;
		public const int ErrorUnknownItem = 9;
		public const int ErrorNothingToCollect = 10;
		public const int ErrorInternal = 99;
		public const int ErrorReceiptCheck = 10000000;
		public const int ErrorReceiptConsumed = 10000001;
		public const int ErrorReceiptRefused = 10000002;

		// The salt strings exactly as the client code holds them.
		private const string ServerKeySalt = "SERVER_KEY_SALT_PLACEHOLDER";
		private const string RedeemHashSalt = "<REDEEM_HASH_SALT>";

		private class ServerException : Exception
		{
			public ServerException(int reason) { Reason = reason; }
			public int Reason { get; private set; }
		}

		private readonly object m_lock = new object();
		private readonly Random m_random = new Random();
		private readonly JObject m_catalogue;
		private readonly Dictionary<int, Player> m_players = new Dictionary<int, Player>();
		private readonly Dictionary<int, JObject> m_jackpots = new Dictionary<int, JObject>();
		private readonly Dictionary<int, long> m_scores = new Dictionary<int, long>();
		private readonly Dictionary<int, long> m_contributions = new Dictionary<int, long>();
		private readonly HashSet<string> m_orders = new HashSet<string>();
		private HttpListener m_listener;
		private Thread m_thread;
		private int m_nextPlayerId = 1001;
		private int m_nextTicketId = 1;
		private int m_tournamentId;
		private DateTime m_tournamentStart;
		private DateTime m_tournamentEnd;
		private JObject m_lastTournament;
		private int m_promoRound;
		private DateTime m_promoEnd;

		public GameServer()
		{
			using (Stream stream = typeof(GameServer).Assembly.GetManifestResourceStream("RENNOTIA.Server.catalogue.json"))
			using (StreamReader reader = new StreamReader(stream))
			{
				m_catalogue = JObject.Parse(reader.ReadToEnd());
			}
		}

		public int Port { get; private set; }
		public string BaseAddress { get { return "http://127.0.0.1:" + Port + "/"; } }

		/// <summary>
		/// A client whose version is below this gets the must_update feature; 0 turns the check off.
		/// </summary>
		public int MinimumVersion { get; set; }

		/// <summary>
		/// The purchases a new player starts with (a paying player gets the contact-us form).
		/// </summary>
		public int NewPlayerPurchases { get; set; }

		/// <summary>
		/// While set, the store's receipt check is out of reach: /shop/verify/mobile answers the general
		/// error and credits nothing, so the client keeps the receipt to retry it.
		/// </summary>
		public bool ReceiptCheckDown { get; set; }

		/// <summary>
		/// The game settings /game/settings hands out (auto_login, use_socket_download, ...), to be
		/// changed before the client asks.
		/// </summary>
		public JObject GameSettings
		{
			get { return (JObject)m_catalogue["settings"]; }
		}

		/// <summary>
		/// Where each request is logged; null logs nothing.
		/// </summary>
		public TextWriter Log { get; set; }

		/// <summary>
		/// The assets folder the bundles are built from; when null, the first "assets" folder found
		/// upwards from the program's folder.
		/// </summary>
		public string AssetsPath { get; set; }

		/// <summary>
		/// The download server part (AssetBundles2/...), built from AssetsPath at Start.
		/// </summary>
		public Downloads Downloads { get; private set; }

		/// <summary>
		/// Starts listening on 127.0.0.1; port 0 picks a free port (read it back from Port).
		/// </summary>
		public void Start(int port)
		{
			if (port == 0)
			{
				TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
			}
			Port = port;
			string assets = AssetsPath;
			for (string dir = AppContext.BaseDirectory; assets == null && dir != null; dir = Path.GetDirectoryName(dir))
			{
				assets = Directory.Exists(Path.Combine(dir, "assets")) ? Path.Combine(dir, "assets") : null;
			}
			Downloads = new Downloads(assets);
			m_listener = new HttpListener();
			m_listener.Prefixes.Add(BaseAddress);
			m_listener.Prefixes.Add("http://localhost:" + port + "/");
			m_listener.Start();
			m_thread = new Thread(Listen) { IsBackground = true, Name = "GameServer" };
			m_thread.Start(m_listener);
		}

		public void Stop()
		{
			if (m_listener == null)
			{
				return;
			}
			m_listener.Stop();
			m_listener.Close();
			m_thread.Join();
			m_listener = null;
		}

		/// <summary>
		/// The player with this id, or null.
		/// </summary>
		public Player GetPlayer(int id)
		{
			lock (m_lock)
			{
				Player player;
				return m_players.TryGetValue(id, out player) ? player : null;
			}
		}

		private void Listen(object listener)
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = ((HttpListener)listener).GetContext();
				}
				catch (Exception)
				{
					return;
				}
				ThreadPool.QueueUserWorkItem(Handle, context);
			}
		}

		private void Handle(object state)
		{
			HttpListenerContext context = (HttpListenerContext)state;
			// The listener drops a kept-alive connection after 15 idle seconds (the poll interval), and a
			// request sent on it as it closes goes unread: so each answer closes its connection.
			context.Response.KeepAlive = false;
			int code = 200;
			JObject answer;
			try
			{
				string[] path = context.Request.Url.AbsolutePath.Split('/').Skip(1).Select(Uri.UnescapeDataString).ToArray();
				if (Downloads.Serve(context, path))
				{
					if (Log != null)
					{
						Log.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " -> " + context.Response.StatusCode);
					}
					return;
				}
				if (path[path.Length - 1].EndsWith(".png"))
				{
					// The pictures (Facebook's profile pictures, the shares'): one blank 1x1 picture.
					byte[] picture = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII=");
					context.Response.ContentType = "image/png";
					context.Response.OutputStream.Write(picture, 0, picture.Length);
					context.Response.Close();
					return;
				}
				string body = null;
				if (context.Request.HasEntityBody)
				{
					using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
					{
						body = reader.ReadToEnd();
					}
				}
				lock (m_lock)
				{
					answer = Route(path, context.Request.QueryString, body);
				}
				if (answer == null)
				{
					code = 404;
					answer = Error(ErrorUnknownPath);
				}
			}
			catch (ServerException e)
			{
				answer = Error(e.Reason);
			}
			catch (Exception e)
			{
				code = 500;
				answer = Error(ErrorInternal);
				if (Log != null)
				{
					Log.WriteLine(e);
				}
			}
			if (Log != null)
			{
				Log.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " -> " + answer["status"] + (answer["reason"] != null ? " " + answer["reason"] : ""));
			}
			try
			{
				byte[] bytes = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
				context.Response.StatusCode = code;
				context.Response.ContentType = "application/json; charset=utf-8";
				context.Response.ContentLength64 = bytes.Length;
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
			catch (Exception)
			{
				// The client went away.
			}
		}

		private JObject Route(string[] s, NameValueCollection q, string body)
		{
			DateTime now = DateTime.UtcNow;
			string action = s.Length > 1 ? s[1] : string.Empty;
			switch (s[0])
			{
				case "game":
					if (action == "settings") return Settings(s.Length > 2 ? s[2] : null, q);
					if (action == "status") return new JObject { { "status", "ok" } };
					if (action == "load") return LoadGame(PlayerAt(s, 2), s);
					break;
				case "player":
					// Nothing logs in by email.
					if (action == "login" && (At(s, 2) == "guest" || At(s, 2) == "facebook")) return Login(At(s, 2) == "facebook", At(s, 3), q, now);
					if (action == "info") return Answer(PlayerAt(s, 2));
					if (action == "adjust") return Adjust(PlayerAt(s, 2), s);
					if (action == "set_fallback") return new JObject { { "status", "ok" } };
					break;
				case "lobby":
					if (action == "get") return Lobby(PlayerAt(s, 2));
					if (action == "social_zone") return Social(Answer(PlayerAt(s, 2)), PlayerAt(s, 2), now);
					break;
				case "spin":
					return Spin(PlayerAt(s, 1), s, q, now);
				case "poll":
					return Poll(Answer(PlayerAt(s, 1)), PlayerAt(s, 1), now, 0, null);
				case "shop":
					if (action == "skus") return new JObject { { "status", "ok" }, { "skus", new JArray(m_catalogue["stores"].SelectMany(x => x["items"]).Select(x => (string)x["product_id"]).Distinct()) } };
					if (action == "items") return ShopItems(PlayerAt(s, 2), now);
					if (action == "verify" && At(s, 2) == "mobile") return Verify(PlayerAt(s, 3), q, now);
					break;
				case "daily_bonus":
					if (action == "claim") return ClaimDailyBonus(PlayerAt(s, 2), now);
					break;
				case "bonus_wheel":
					if (action == "collect") return CollectWheel(PlayerAt(s, 2), now);
					break;
				case "message":
					if (action == "dismiss") return Dismiss(PlayerAt(s, 2), s, now);
					break;
				case "tournament":
					if (action == "collect") return CollectTournament(PlayerAt(s, 2), now);
					break;
				case "referrer":
					if (action == "set") return SetReferrer(PlayerAt(s, 2), q);
					break;
				case "local_notifications":
					if (action == "get_local_notifications") return Feature(Answer(PlayerAt(s, 2)), "local_notifications", Notifications(PlayerAt(s, 2), now));
					break;
				case "zendesk":
					if (action == "add_ticket") return AddTicket(PlayerAt(s, 2), body);
					break;
				case "gifts":
					if (action == "accept_all") return AcceptGifts(PlayerAt(s, 2), now);
					break;
				case "friend":
					return Friend(PlayerAt(s, 2), action, q, now);
				case "facebook_post":
					if (action == "info") return SharePost(PlayerAt(s, 2), s.Length > 3 ? s[3] : null);
					break;
				case "rewards_manager":
					if (action == "claim") return ClaimRewards(PlayerAt(s, 3), At(s, 2), now);
					break;
				case "missions_manager":
					if (action == "new_lucky_chest_mission") return NewMission(PlayerAt(s, 2), now);
					break;
				case "progressive_rewards":
					if (action == "get_current_rewards") return Feature(Answer(PlayerAt(s, 2)), "progressive_rewards", Boosts(PlayerAt(s, 2), now));
					break;
				case "promotion_cube":
					if (action == "get" && PlayerAt(s, 2) != null) return new JObject { { "status", "ok" } };
					break;
			}
			return null;
		}

		#region Answers

		private JObject Settings(string uuid, NameValueCollection q)
		{
			JObject settings = (JObject)m_catalogue["settings"].DeepClone();
			foreach (JProperty property in settings.Properties().Where(x => x.Name.EndsWith("_url")))
			{
				property.Value = BaseAddress + (string)property.Value;
			}
			settings["cdn_server"] = BaseAddress;
			JObject answer = new JObject { { "status", "ok" }, { "settings", settings }, { "uuid", string.IsNullOrEmpty(uuid) ? Guid.NewGuid().ToString() : uuid }, { "manifest", Downloads.Manifest.DeepClone() } };
			return MustUpdate(answer, q);
		}

		/// <summary>
		/// A guest is one player for each device's uuid; a Facebook player one for each Facebook id, which the
		/// sign-in stand-in's access token names before its "|" (Facebook tells the real server whose token it is).
		/// </summary>
		private JObject Login(bool facebook, string uuid, NameValueCollection q, DateTime now)
		{
			string facebookId = facebook ? (q["access_token"] ?? string.Empty).Split('|')[0] : null;
			if (facebook)
			{
				if (facebookId == string.Empty) throw Fail(ErrorBadRequest);
				CheckKey(q["key"], facebookId + (q["playing_friends"] ?? "0"));
			}
			Player p = m_players.Values.FirstOrDefault(x => facebook ? x.FacebookId == facebookId : x.GuestUuid == uuid);
			bool isNew = p == null;
			if (isNew)
			{
				p = NewPlayer(now);
				p.GuestUuid = facebook ? null : uuid;
				p.FacebookId = facebookId;
				p.Credits += facebook ? (long)m_catalogue["registration_incentive"]["Facebook"] : 0;
			}

			JObject answer = Lobby(p);
			answer["uuid"] = uuid;
			answer["is_new_player"] = isNew;
			answer["config"] = m_catalogue["config"].DeepClone();
			Feature(answer, "bonus_wheel", Wheel(p, now));
			Feature(answer, "registration_incentive", new JObject { { "bonuses", m_catalogue["registration_incentive"].DeepClone() }, { "already_claimed_bonuses", facebook ? new JObject { { "Facebook", m_catalogue["registration_incentive"]["Facebook"] } } : new JObject() } });
			Feature(answer, "featured_slots", new JObject { { "slots", new JArray(Slots.Where(x => (bool?)x["featured"] == true).Select(x => new JObject { { "game_id", x["id"] } })) } });
			JObject promo = PromoSlot(p);
			if (promo != null)
			{
				Feature(answer, "promo_slot", PromoFeature(p, promo, now));
			}
			JObject daily = DailyBonus(p, now);
			if (daily != null)
			{
				Feature(answer, "daily_bonus", daily);
			}
			if (p.Messages.Count > 0)
			{
				Feature(answer, "messages", new JObject { { "lobby", new JArray(p.Messages.Select(x => x.DeepClone())) } });
			}
			Social(answer, p, now);
			Poll(answer, p, now, 0, null);
			LuckyChest(answer, p, now);
			return MustUpdate(answer, q);
		}

		private JObject LoadGame(Player p, string[] s)
		{
			JObject slot = PlayableSlot(p, s, 3);
			long[] bets = Bets(p.Level);
			p.LastGame = (int)slot["id"];
			return new JObject { { "status", "ok" }, { "player", PlayerJson(p) }, { "game", new JObject { { "default_bet", bets[0] }, { "bet_amounts", JArray.FromObject(bets) }, { "lines", slot["lines"] } } } };
		}

		private JObject Spin(Player p, string[] s, NameValueCollection q, DateTime now)
		{
			JObject slot = PlayableSlot(p, s, 2);
			long bet = Number(q, "creditsBet");
			long won = Number(q, "creditsWon");
			long lineBet = Number(q, "lineBet");
			CheckKey(q["key"], ServerKeySalt + p.Id + bet + won + p.Spins);
			if (bet < 0 || won < 0) throw Fail(ErrorBadRequest);
			if (bet > p.Credits) throw Fail(ErrorNotEnoughCredits);

			p.Credits += won - bet;
			p.Spins++;
			p.LastGame = (int)slot["id"];
			JObject levelUp = AddExperience(p, bet, now);
			JObject jackpot = PlayJackpot(p, slot, bet);
			RollTournament(now);
			if (now >= m_tournamentStart && now < m_tournamentEnd)
			{
				long score;
				m_scores.TryGetValue(p.Id, out score);
				m_scores[p.Id] = score + won;
				m_contributions[p.Id] = (m_contributions.ContainsKey(p.Id) ? m_contributions[p.Id] : 0) + bet;
			}
			ExpireMission(p, now);
			if ((p.MissionStatus == "new_mission" || p.MissionStatus == "in_progress") && now >= p.MissionStart && lineBet >= Bets(p.Level)[0])
			{
				p.MissionStatus = "in_progress";
				p.MissionProgress++;
			}
			if (p.MissionStatus == "in_progress" && p.MissionProgress >= p.MissionTarget)
			{
				p.MissionStatus = "completed";
				JObject chest = (JObject)m_catalogue["lucky_chest"];
				p.ClaimEnd = now.AddSeconds((long)chest["claim_seconds"]);
				bool coins = p.MissionLevel % 2 == 1;
				p.Rewards.Add(new Player.Reward
				{
					Kind = "lucky_chest",
					Type = coins ? "coins" : "xp_multiplier",
					Level = p.MissionLevel,
					Value = coins ? (long)chest["coins"] * p.MissionLevel : 2,
					Duration = coins ? 0 : (long)chest["boost_minutes"] * 60
				});
			}

			JObject answer = Answer(p);
			answer["bad_spin"] = false;
			if (levelUp != null)
			{
				Feature(answer, "level_up", levelUp);
			}
			JObject promo = PromoSlot(p);
			if (promo != null)
			{
				Feature(answer, "promo_slot", PromoFeature(p, promo, now));
			}
			Poll(answer, p, now, (int)slot["id"], jackpot);
			return LuckyChest(answer, p, now);
		}

		private JObject Adjust(Player p, string[] s)
		{
			string amount = At(s, 3);
			CheckKey(At(s, 4), RedeemHashSalt + p.Id + amount + p.Spins);
			int value;
			if (!int.TryParse(amount, out value) || value <= 0) throw Fail(ErrorBadRequest);
			p.Credits += value;
			return Answer(p);
		}

		private JObject ShopItems(Player p, DateTime now)
		{
			JObject answer = Answer(p);
			answer["shops"] = Shops(p, now);
			return answer;
		}

		/// <summary>
		/// Credits a store receipt (data: the store's receipt JSON in base64) once per order: the item
		/// by its token, checked with the key, when the client sends one, else by the receipt's product.
		/// </summary>
		private JObject Verify(Player p, NameValueCollection q, DateTime now)
		{
			string token = q["token"];
			if (!string.IsNullOrEmpty(token)) CheckKey(q["key"], ServerKeySalt + p.Id + token);
			JObject receipt;
			try
			{
				receipt = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String((q["data"] ?? "").Replace(' ', '+'))));
			}
			catch (Exception)
			{
				throw Fail(ErrorReceiptRefused);
			}
			string product = (string)receipt["productId"];
			string order = (string)receipt["orderId"];
			if (product == null || order == null || product != q["productID"]) throw Fail(ErrorReceiptRefused);
			Func<JToken, bool> bought = i => (string)i["product_id"] == product && (string.IsNullOrEmpty(token) || (string)i["token"] == token);
			JObject store = AvailableStores(p, now).FirstOrDefault(x => x["items"].Any(bought));
			if (store == null) throw Fail(ErrorUnknownItem);
			if (ReceiptCheckDown) throw Fail(ErrorReceiptCheck);
			if (!m_orders.Add(order)) throw Fail(ErrorReceiptConsumed);
			JToken item = store["items"].First(bought);
			p.Credits += (long)item["credits"];
			p.Purchases++;
			if ((bool?)store["limit_one"] == true)
			{
				p.BoughtStores.Add((int)store["id"]);
			}
			JObject answer = Answer(p);
			answer["shops"] = Shops(p, now);
			return answer;
		}

		/// <summary>
		/// The client adds amount_claimed to its own credits, so this answer carries no player.
		/// </summary>
		private JObject ClaimDailyBonus(Player p, DateTime now)
		{
			if (DailyBonus(p, now) == null) throw Fail(ErrorNotYet);
			long total = (long)p.DailyPending["total_win"];
			long seconds = (long)m_catalogue["daily_bonus"]["seconds"];
			p.Credits += total;
			p.DailyStreak = (int)p.DailyPending["return_bonus"]["consecutive_days"];
			p.DailyLast = now;
			p.DailyNext = now.AddSeconds(seconds);
			p.DailyPending = null;
			return new JObject { { "status", "ok" }, { "amount_claimed", total }, { "next_claim_time", seconds } };
		}

		private JObject CollectWheel(Player p, DateTime now)
		{
			if (now < p.WheelNext) throw Fail(ErrorNotYet);
			JArray stops = (JArray)m_catalogue["bonus_wheel"]["stop_points"];
			double won = (long)stops[p.WheelStop];
			double seconds = (long)m_catalogue["bonus_wheel"]["seconds"];
			foreach (Player.Reward boost in p.Boosts.Where(x => x.Until > now))
			{
				if (boost.Type == "bonus_wheel_win_multiplier") won *= boost.Value;
				if (boost.Type == "bonus_wheel_time_boost") seconds /= boost.Value;
			}
			p.Credits += (long)won;
			p.WheelLast = now;
			p.WheelNext = now.AddSeconds(seconds);
			p.WheelStop = m_random.Next(stops.Count);
			return Feature(Answer(p), "bonus_wheel", Wheel(p, now));
		}

		/// <summary>
		/// A message that carries a reward grants it once dismissed; the rewards feature lists it until it is claimed.
		/// </summary>
		private JObject Dismiss(Player p, string[] s, DateTime now)
		{
			string id = At(s, 3);
			string type = At(s, 4);
			CheckKey(At(s, 5), id + type);
			JObject message = p.Messages.FirstOrDefault(x => (string)x["id"] == id && (string)x["type_id"] == type);
			if (message == null) throw Fail(ErrorUnknownItem);
			p.Messages.Remove(message);
			JToken reward = message["reward"];
			if (reward != null)
			{
				p.Rewards.Add(new Player.Reward { Kind = "message_of_the_day", Type = (string)reward["reward_type"], Level = 1, Value = (double)reward["win_value"], Duration = (long?)reward["duration"] ?? 0 });
			}
			return LuckyChest(Answer(p), p, now);
		}

		private JObject CollectTournament(Player p, DateTime now)
		{
			RollTournament(now);
			if (p.TournamentResult == null) throw Fail(ErrorNothingToCollect);
			p.Credits += p.TournamentPrize;
			p.TournamentPrize = 0;
			p.TournamentResult = null;
			return Feature(Answer(p), "tournament", Tournament(p, now));
		}

		private JObject SetReferrer(Player p, NameValueCollection q)
		{
			string referrer = q["referrer"];
			if (string.IsNullOrEmpty(referrer)) throw Fail(ErrorBadRequest);
			bool first = p.Referrer == null;
			p.Referrer = referrer;
			if (!first)
			{
				return Answer(p);
			}
			long reward = (long)m_catalogue["referrer_reward"];
			p.Credits += reward;
			return Feature(Answer(p), "incentivized_links", new JObject
			{
				{ "status", "ok" }, { "reward_type", "coins" }, { "reward_value", reward.ToString() },
				{ "title", "Bonus link" }, { "message", "You collected <reward> coins!" },
				{ "referrer", new JObject { { "incentive_link", referrer } } }
			});
		}

		private JObject AddTicket(Player p, string body)
		{
			JObject data;
			try
			{
				data = JObject.Parse(body ?? string.Empty);
			}
			catch (JsonException)
			{
				throw Fail(ErrorBadRequest);
			}
			string subject = (string)data["subject"];
			string email = (string)data["email"];
			if (string.IsNullOrWhiteSpace(subject) || string.IsNullOrWhiteSpace((string)data["body"]) || string.IsNullOrWhiteSpace(email) || !email.Contains("@")) throw Fail(ErrorBadRequest);
			return new JObject { { "status", "ok" }, { "returnHttpCode", 201 }, { "zendesk_response", new JObject { { "ticket", new JObject { { "id", m_nextTicketId++ } } } } } };
		}

		private JObject AcceptGifts(Player p, DateTime now)
		{
			if (p.Gifts.Count == 0) throw Fail(ErrorNothingToCollect);
			p.Credits += p.Gifts.Sum(x => (long)x["amount"]);
			p.Gifts.Clear();
			return Social(Answer(p), p, now);
		}

		private JObject Friend(Player p, string request, NameValueCollection q, DateTime now)
		{
			string[] ids = (q["ids"] ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			if (ids.Length == 0) throw Fail(ErrorBadRequest);
			p.RollSocialDay(now);
			switch (request.ToLowerInvariant())
			{
				case "gift":
					p.Gifted.AddRange(ids.Where(x => !p.Gifted.Contains(x)).Take(Math.Max(0, (int)m_catalogue["gifts_per_day"] - p.Gifted.Count)));
					break;
				case "invite":
					p.Invited.AddRange(ids.Where(x => !p.Invited.Contains(x)));
					break;
				case "askforhelp":
					p.Asked.AddRange(ids.Where(x => !p.Asked.Contains(x)));
					break;
				default:
					throw Fail(ErrorBadRequest);
			}
			return Social(Answer(p), p, now);
		}

		private JObject SharePost(Player p, string type)
		{
			type = string.IsNullOrEmpty(type) ? "general" : type;
			JObject post = new JObject
			{
				{ "link", BaseAddress + "share/" + p.Id + "/" + type }, { "link_name", p.FirstName + " plays slots" },
				{ "link_caption", "Level " + p.Level }, { "link_description", p.FirstName + " has " + p.Credits / 100 + " coins after " + p.Spins + " spins." },
				{ "picture", BaseAddress + "share/" + type + ".png" }
			};
			return new JObject { { "status", "ok" }, { "facebook_post", post } };
		}

		private JObject ClaimRewards(Player p, string type, DateTime now)
		{
			ExpireMission(p, now);
			List<Player.Reward> claimed = p.Rewards.Where(x => x.Kind == type).ToList();
			if (claimed.Count == 0) throw Fail(ErrorNothingToCollect);
			foreach (Player.Reward reward in claimed)
			{
				p.Rewards.Remove(reward);
				if (reward.Type == "coins")
				{
					p.Credits += (long)reward.Value;
				}
				else
				{
					reward.Until = now.AddSeconds(reward.Duration);
					p.Boosts.Add(reward);
				}
			}
			if (type == "lucky_chest" && p.MissionStatus == "completed")
			{
				// The next chest waits out its cooldown.
				StartMission(p, p.MissionLevel + 1, now, (long)m_catalogue["lucky_chest"]["cool_down_seconds"]);
			}
			JObject answer = Answer(p);
			answer["claimed_rewards"] = new JObject { { "rewards", new JArray(claimed.Select(x => RewardJson(x, false, now))) } };
			return LuckyChest(answer, p, now);
		}

		private JObject NewMission(Player p, DateTime now)
		{
			ExpireMission(p, now);
			if (p.MissionStatus != "expired") throw Fail(ErrorNotYet);
			StartMission(p, Math.Max(1, p.MissionLevel), now, 0);
			return LuckyChest(Answer(p), p, now);
		}

		#endregion

		#region Features

		private JObject Wheel(Player p, DateTime now)
		{
			JArray stops = (JArray)m_catalogue["bonus_wheel"]["stop_points"];
			return new JObject
			{
				{ "stop_position", p.WheelStop }, { "seconds_remaining", SecondsUntil(p.WheelNext, now) }, { "stop_points", stops.DeepClone() },
				{ "bonus_credits", stops[p.WheelStop] }, { "last_collect_time", p.WheelLast.HasValue ? p.WheelLast.Value.ToString("o") : string.Empty }
			};
		}

		/// <summary>
		/// The day's bonus once it is due, drawn once and kept until claimed; null before then.
		/// </summary>
		private JObject DailyBonus(Player p, DateTime now)
		{
			if (now < p.DailyNext)
			{
				return null;
			}
			JObject c = (JObject)m_catalogue["daily_bonus"];
			if (p.DailyPending == null)
			{
				JArray ranges = (JArray)c["ranges"];
				int number = m_random.Next(1, (int)ranges.Last["end_range"] + 1);
				JToken range = ranges.First(x => number >= (int)x["start_range"] && number <= (int)x["end_range"]);
				int multiplier = 1 + p.Level / 10;
				int maxDays = (int)c["max_days"];
				int days = p.DailyLast.HasValue && (now - p.DailyLast.Value).TotalSeconds < 2 * (long)c["seconds"] ? Math.Min(p.DailyStreak + 1, maxDays) : 1;
				int lottery = (int)range["jackpot"];
				int comeback = (int)c["return_per_day"] * days;
				p.DailyShown = false;
				// The stand-in gives no friends bonus.
				p.DailyPending = new JObject
				{
					{ "total_win", (long)lottery * multiplier + comeback },
					{ "lottery", new JObject { { "ranges", ranges.DeepClone() }, { "winning_ball", new JObject { { "number", number }, { "amount", lottery }, { "multiplier", multiplier } } } } },
					{ "return_bonus", new JObject { { "consecutive_days", days }, { "max_consecutive_days", maxDays }, { "amount", comeback }, { "max_amount", (int)c["return_per_day"] * maxDays } } },
					{ "friends_bonus", new JObject { { "max_friends", c["max_friends"] }, { "num_friends", 0 }, { "win_amount", 0 } } }
				};
			}
			JObject bonus = (JObject)p.DailyPending.DeepClone();
			bonus["first_run"] = !p.DailyShown;
			p.DailyShown = true;
			return bonus;
		}

		private JObject Social(JObject answer, Player p, DateTime now)
		{
			p.RollSocialDay(now);
			Feature(answer, "gifts", new JObject
			{
				{ "gifts_available_today", Math.Max(0, (int)m_catalogue["gifts_per_day"] - p.Gifted.Count) },
				{ "gifts_credits_to_collect", p.Gifts.Sum(x => (long)x["amount"]) },
				{ "already_gifted_ids", JArray.FromObject(p.Gifted) }, { "already_asked_for_help_ids", JArray.FromObject(p.Asked) },
				{ "pending", new JArray(p.Gifts.Select(x => x.DeepClone())) }, { "pending_asked_for_help", new JArray() }
			});
			return Feature(answer, "invite", new JObject { { "invite_reward", m_catalogue["invite_reward"] }, { "already_invited_ids", JArray.FromObject(p.Invited) } });
		}

		/// <summary>
		/// Jackpots and the tournament, as the poll answer and the spin answer carry them.
		/// </summary>
		private JObject Poll(JObject answer, Player p, DateTime now, int game, JObject spinResult)
		{
			long[] bets = Bets(p.Level);
			JArray instances = new JArray();
			foreach (JObject slot in Slots)
			{
				int id = (int)slot["id"];
				long lines = (long)slot["lines"];
				long minimum = JackpotMinimum(slot);
				JObject jackpot = Jackpot(id);
				JArray indices = new JArray();
				for (int i = 0; i < bets.Length && indices.Count < 3; i++)
				{
					if (bets[i] * lines >= minimum) indices.Add(i);
				}
				if (indices.Count == 0) indices.Add(bets.Length - 1);
				// Another player's win is told once: the winner's name and payout come with the first answer after it.
				int wins = (int?)jackpot["wins"] ?? 0;
				int seen;
				p.JackpotWinsSeen.TryGetValue(id, out seen);
				bool announce = wins > seen;
				p.JackpotWinsSeen[id] = wins;
				JObject instance = new JObject
				{
					{ "game_id", id }, { "id", id }, { "name", slot["name"] + " Jackpot" }, { "minimum_bet", minimum / lines },
					{ "last_winner_name", announce ? jackpot["last_winner_name"] : string.Empty }, { "last_winner_payout", announce ? jackpot["last_winner_payout"] : 0 },
					{ "current_payout", jackpot["current_payout"] }, { "rollup", 0 }, { "dialog_denomination_indices", indices }, { "expire", false }
				};
				if (id == game && spinResult != null)
				{
					instance["spin_result"] = spinResult;
				}
				instances.Add(instance);
			}
			Feature(answer, "jackpots", new JObject { { "instances", instances } });
			RollTournament(now);
			return Feature(answer, "tournament", Tournament(p, now));
		}

		private JObject Tournament(Player p, DateTime now)
		{
			if (p.TournamentResult != null)
			{
				return (JObject)p.TournamentResult.DeepClone();
			}
			if (now < m_tournamentStart)
			{
				// Between two tournaments: the last one's results, until the next starts.
				JObject last = (JObject)m_lastTournament.DeepClone();
				last["next_starts"] = SecondsUntil(m_tournamentStart, now);
				return last;
			}
			JObject c = (JObject)m_catalogue["tournament"];
			return new JObject
			{
				{ "id", m_tournamentId }, { "completed", false }, { "players", Ranking(10) }, { "leaders", Ranking(((JArray)c["payout_table"]).Count) },
				{ "seconds_remaining", SecondsUntil(m_tournamentEnd, now) }, { "prize_credits", TournamentPool() },
				{ "player_count", m_scores.Count }, { "payout_table", c["payout_table"].DeepClone() }, { "type", 0 }
			};
		}

		/// <summary>
		/// Ends the running tournament once its time is up and its results are calculated: each
		/// player in it gets a completed result (a prize for the leaders) to collect, and the next
		/// one starts after the pause (at once when the results come later than that).
		/// </summary>
		private void RollTournament(DateTime now)
		{
			JObject c = (JObject)m_catalogue["tournament"];
			if (now < m_tournamentEnd.AddSeconds((long)c["calculating_seconds"]))
			{
				return;
			}
			DateTime start = m_tournamentEnd.AddSeconds((long)c["calculating_seconds"] + (long)c["pause_seconds"]);
			start = start > now ? start : now;
			JArray table = (JArray)c["payout_table"];
			long pool = TournamentPool();
			JArray leaders = Ranking(table.Count);
			JArray players = Ranking(10);
			int position = 0;
			foreach (KeyValuePair<int, long> entry in m_scores.OrderByDescending(x => x.Value).ToList())
			{
				Player p = m_players[entry.Key];
				p.TournamentPrize = position < table.Count ? (long)(pool * (double)table[position] / 100) : 0;
				p.TournamentResult = new JObject
				{
					{ "id", m_tournamentId }, { "completed", true }, { "players", players.DeepClone() }, { "leaders", leaders.DeepClone() },
					{ "seconds_remaining", 0 }, { "prize_credits", pool }, { "payout", p.TournamentPrize },
					{ "player_count", m_scores.Count }, { "payout_table", table.DeepClone() }, { "type", 0 }
				};
				position++;
			}
			m_lastTournament = new JObject
			{
				{ "id", m_tournamentId }, { "completed", true }, { "players", players }, { "leaders", leaders }, { "seconds_remaining", 0 },
				{ "prize_credits", pool }, { "player_count", m_scores.Count }, { "payout_table", table.DeepClone() }, { "type", 0 }
			};
			m_scores.Clear();
			m_contributions.Clear();
			m_tournamentId++;
			m_tournamentStart = start;
			m_tournamentEnd = start.AddSeconds((long)c["seconds"]);
		}

		private JArray Ranking(int count)
		{
			JArray ranking = new JArray();
			foreach (KeyValuePair<int, long> entry in m_scores.OrderByDescending(x => x.Value).Take(count))
			{
				Player p = m_players[entry.Key];
				ranking.Add(new JObject
				{
					{ "player_id", p.Id }, { "user_id", string.Empty }, { "first_name", p.FirstName }, { "level", p.Level },
					{ "score", entry.Value }, { "position", ranking.Count + 1 }
				});
			}
			return ranking;
		}

		private long TournamentPool()
		{
			JObject c = (JObject)m_catalogue["tournament"];
			return (long)c["base_prize"] + m_contributions.Values.Sum() * (long)c["pool_percent"] / 100;
		}

		private JObject Jackpot(int game)
		{
			JObject jackpot;
			if (!m_jackpots.TryGetValue(game, out jackpot))
			{
				jackpot = new JObject { { "current_payout", m_catalogue["jackpot"]["seed"] }, { "last_winner_name", string.Empty }, { "last_winner_payout", 0 } };
				m_jackpots.Add(game, jackpot);
			}
			return jackpot;
		}

		private long JackpotMinimum(JObject slot)
		{
			return (long)slot["lines"] * (long)m_catalogue["bet_amounts"][(int)m_catalogue["jackpot"]["min_bet_index"]];
		}

		/// <summary>
		/// Every bet feeds the slot's jackpot; a bet of at least its minimum may win it.
		/// </summary>
		private JObject PlayJackpot(Player p, JObject slot, long bet)
		{
			JObject c = (JObject)m_catalogue["jackpot"];
			JObject jackpot = Jackpot((int)slot["id"]);
			jackpot["current_payout"] = (long)jackpot["current_payout"] + bet * (long)c["contribution_percent"] / 100;
			bool eligible = bet >= JackpotMinimum(slot);
			long gained = 0;
			if (eligible && m_random.Next((int)c["odds"]) == 0)
			{
				gained = (long)jackpot["current_payout"];
				p.Credits += gained;
				jackpot["last_winner_name"] = p.FirstName;
				jackpot["last_winner_payout"] = gained;
				jackpot["current_payout"] = c["seed"];
				jackpot["wins"] = ((int?)jackpot["wins"] ?? 0) + 1;
				p.JackpotWinsSeen[(int)slot["id"]] = (int)jackpot["wins"];
			}
			return new JObject { { "won", gained > 0 }, { "eligible", eligible }, { "credits_gained", gained } };
		}

		private JObject LuckyChest(JObject answer, Player p, DateTime now)
		{
			ExpireMission(p, now);
			// One button, shaped as the message of the day's: odd levels play the featured slot, even ones send coins.
			bool play = p.MissionLevel % 2 == 1;
			JObject action = play ? new JObject { { "name", "playSlot" }, { "params", new JObject { { "slot_id", "1" } } } } : new JObject { { "name", "sendCoins" } };
			JObject mission = new JObject
			{
				{ "title", "Lucky Chest" }, { "message", "Spin " + p.MissionTarget + " times to open the chest." },
				{ "mission_status", p.MissionStatus }, { "target_value", p.MissionTarget }, { "current_value", p.MissionProgress },
				{ "seconds_left", SecondsUntil(p.MissionEnd, now) }, { "cool_down", SecondsUntil(p.MissionStart, now) },
				{ "claim_seconds_left", p.MissionStatus == "completed" ? SecondsUntil(p.ClaimEnd, now) : 0 },
				{ "buttons", new JArray(new JObject { { "text", play ? "Play" : "Send coins" }, { "actions", new JArray(action) } }) }
			};
			Feature(answer, "missions", new JObject { { "lucky_chest", new JObject { { "current_mission", mission }, { "first_mission_ever", p.MissionLevel == 1 } } } });
			Feature(answer, "rewards", new JObject { { "message_of_the_day", new JArray(p.Rewards.Where(x => x.Kind == "message_of_the_day").Select(x => RewardJson(x, true, now))) } });
			return Feature(answer, "progressive_rewards", Boosts(p, now));
		}

		/// <summary>
		/// A mission runs out at its end; a completed chest not collected in time is lost.
		/// </summary>
		private static void ExpireMission(Player p, DateTime now)
		{
			if ((p.MissionStatus == "new_mission" || p.MissionStatus == "in_progress") && now >= p.MissionEnd)
			{
				p.MissionStatus = "expired";
			}
			else if (p.MissionStatus == "completed" && now >= p.ClaimEnd)
			{
				p.MissionStatus = "expired";
				p.Rewards.RemoveAll(x => x.Kind == "lucky_chest");
			}
		}

		private JObject Boosts(Player p, DateTime now)
		{
			p.Boosts.RemoveAll(x => x.Until <= now);
			return new JObject { { "boosts", new JArray(p.Boosts.Select(x => RewardJson(x, false, now))) } };
		}

		private static JObject RewardJson(Player.Reward reward, bool pending, DateTime now)
		{
			string title = reward.Type == "coins" ? (long)reward.Value / 100 + " coins" : (reward.Type == "xp_multiplier" ? "XP x" : "Bonus wheel x") + reward.Value;
			return new JObject
			{
				{ "title", title }, { "message", reward.Kind == "lucky_chest" ? "Lucky chest level " + reward.Level : "Message of the day" }, { "reward_type", reward.Type },
				{ "win_value", reward.Value }, { "duration", reward.Duration }, { "seconds_left", pending ? 0 : SecondsUntil(reward.Until, now) }, { "pending", pending }
			};
		}

		private JObject Notifications(Player p, DateTime now)
		{
			Func<string, string, string, long, JArray> one = (id, title, text, timer) => new JArray(new JObject { { "id", id }, { "title", title }, { "text", text }, { "timer", timer } });
			return new JObject
			{
				{ "mapping", new JObject
					{
						{ "daily_bonus", one("11", "Daily bonus", "Your daily bonus is ready, " + p.FirstName + "!", SecondsUntil(p.DailyNext, now)) },
						{ "hourly_bonus", one("21", "Bonus wheel", "The bonus wheel is ready to spin.", SecondsUntil(p.WheelNext, now)) },
						{ "re_engagement_notification", one("31", "We miss you", "Come back for your free coins.", 2 * (long)m_catalogue["daily_bonus"]["seconds"]) }
					}
				}
			};
		}

		/// <summary>
		/// The preview slot's promotion: within the running round, the experience the player gains
		/// fills its bar; once it reaches the target, unlock_xp is -1 and the preview slot opens.
		/// </summary>
		private JObject PromoFeature(Player p, JObject promo, DateTime now)
		{
			RollPromo(p, now);
			JObject c = (JObject)m_catalogue["promo_slot"];
			long target = (long)c["unlock_xp"];
			long minutes = (long)(now - m_promoEnd.AddSeconds(-(long)c["seconds"])).TotalMinutes;
			return new JObject { { "unlock_xp", p.PromoXp >= target ? -1 : p.PromoXp }, { "unlock_xp_target", target }, { "unlock_game_id", promo["id"] }, { "seconds_remaining", SecondsUntil(m_promoEnd, now) }, { "TimeTillUnlock", 0 }, { "extra_data", new JObject { { "minutes", minutes } } } };
		}

		/// <summary>
		/// The promotion runs in rounds of the catalogue's seconds; a player's experience toward it counts within one round.
		/// </summary>
		private void RollPromo(Player p, DateTime now)
		{
			if (now >= m_promoEnd)
			{
				m_promoRound++;
				m_promoEnd = now.AddSeconds((long)m_catalogue["promo_slot"]["seconds"]);
			}
			if (p.PromoRound != m_promoRound)
			{
				p.PromoRound = m_promoRound;
				p.PromoXp = 0;
			}
		}

		private JObject MustUpdate(JObject answer, NameValueCollection q)
		{
			int version;
			if (MinimumVersion > 0 && (!int.TryParse(q["version"], out version) || version < MinimumVersion))
			{
				Feature(answer, "must_update", new JObject { { "min_version", MinimumVersion }, { "download_url", BaseAddress + "download" }, { "message", "A new version is out. Please update." } });
			}
			return answer;
		}

		#endregion

		#region Players and catalogue

		private Player NewPlayer(DateTime now)
		{
			Player p = new Player(m_nextPlayerId++, now);
			p.Credits = (long)m_catalogue["starting_credits"];
			p.Purchases = NewPlayerPurchases;
			p.WheelStop = m_random.Next(((JArray)m_catalogue["bonus_wheel"]["stop_points"]).Count);
			p.Messages.AddRange(m_catalogue["messages"].Select(x => (JObject)x.DeepClone()));
			p.Gifts.Add((JObject)m_catalogue["welcome_gift"].DeepClone());
			StartMission(p, 1, now, 0);
			m_players.Add(p.Id, p);
			return p;
		}

		/// <summary>
		/// A new mission counts spins once its cooldown is over.
		/// </summary>
		private void StartMission(Player p, int level, DateTime now, long coolDown)
		{
			p.MissionLevel = level;
			p.MissionTarget = (int)m_catalogue["lucky_chest"]["spins"] * Math.Min(level, 4);
			p.MissionProgress = 0;
			p.MissionStart = now.AddSeconds(coolDown);
			p.MissionEnd = p.MissionStart.AddSeconds((long)m_catalogue["lucky_chest"]["seconds"]);
			p.MissionStatus = "new_mission";
		}

		/// <summary>
		/// Experience is counted within the level; a level up pays credits and may unlock slots and bets.
		/// </summary>
		private JObject AddExperience(Player p, long bet, DateTime now)
		{
			double gained = Math.Max(1, bet / (long)m_catalogue["credits_per_xp"]);
			foreach (Player.Reward boost in p.Boosts.Where(x => x.Type == "xp_multiplier" && x.Until > now))
			{
				gained *= boost.Value;
			}
			p.Xp += (long)gained;
			RollPromo(p, now);
			p.PromoXp += (long)gained;
			int from = p.Level;
			long credits = 0;
			while (p.Level < (int)m_catalogue["max_level"] && p.Xp >= ExperienceFor(p.Level))
			{
				p.Xp -= ExperienceFor(p.Level);
				p.Level++;
				credits += (long)m_catalogue["level_up_credits"] * p.Level;
			}
			if (p.Level == from)
			{
				return null;
			}
			p.Credits += credits;
			JArray unlocked = new JArray(Slots.Where(x => (int)x["min_rank"] > from && (int)x["min_rank"] <= p.Level && SlotStatus(x, p) == 1).Select(x => x["id"]));
			return new JObject { { "credits", credits }, { "level", p.Level }, { "unlocked_slots", unlocked }, { "bet_amounts", JArray.FromObject(Bets(p.Level)) } };
		}

		private long ExperienceFor(int level)
		{
			return (long)m_catalogue["xp_per_level"] * level;
		}

		/// <summary>
		/// Bets per line; each level adds the next amount of the catalogue's list.
		/// </summary>
		private long[] Bets(int level)
		{
			JArray all = (JArray)m_catalogue["bet_amounts"];
			return all.Take(Math.Min(all.Count, (int)m_catalogue["bets_at_level_1"] + level - 1)).Select(x => (long)x).ToArray();
		}

		private JObject PlayerJson(Player p)
		{
			long[] bets = Bets(p.Level);
			return new JObject
			{
				{ "id", p.Id }, { "uuid", p.GuestUuid }, { "first_name", p.FirstName }, { "credits", p.Credits },
				{ "level", p.Level }, { "max_level", m_catalogue["max_level"] }, { "experience", p.Xp }, { "next_level_xp", ExperienceFor(p.Level) },
				{ "total_lifetime_spins", p.Spins }, { "last_game_id", p.LastGame }, { "total_purchase_count", p.Purchases },
				{ "default_bet", bets[0] }, { "bet_amounts", JArray.FromObject(bets) },
				{ "event_data", new JObject { { "total_lifetime_spins", p.Spins }, { "total_purchase_count", p.Purchases } } }
			};
		}

		private JObject Answer(Player p)
		{
			return new JObject { { "status", "ok" }, { "player", PlayerJson(p) }, { "features", new JObject() } };
		}

		private JObject Lobby(Player p)
		{
			JObject answer = Answer(p);
			answer["games"] = new JArray(Slots.Select(x => new JObject
			{
				{ "id", x["id"] }, { "name", x["name"] },
				{ "track_asset", "Track_" + x["name"] }, { "loader_asset", "SlotLoader_" + x["id"] }, { "slot_bar_asset", m_catalogue["slot_bar_asset"] },
				{ "slot_asset", x["name"] }, { "unlock_slot_asset", "UnlockSlot_" + x["name"] },
				{ "status", SlotStatus(x, p) }, { "min_rank", x["min_rank"] }
			}));
			return answer;
		}

		private IEnumerable<JObject> Slots
		{
			get { return ((JArray)m_catalogue["slots"]).Cast<JObject>(); }
		}

		/// <summary>
		/// SlotStatus of the client: 1 open, 2 locked.
		/// </summary>
		private static int SlotStatus(JObject slot, Player p)
		{
			return p.Level >= (int)slot["min_rank"] ? 1 : 2;
		}

		/// <summary>
		/// The next slot the player's level will unlock, shown as the preview slot.
		/// </summary>
		private JObject PromoSlot(Player p)
		{
			return Slots.Where(x => SlotStatus(x, p) == 2).OrderBy(x => (int)x["min_rank"]).FirstOrDefault();
		}

		/// <summary>
		/// An open slot, or the preview slot.
		/// </summary>
		private JObject PlayableSlot(Player p, string[] s, int index)
		{
			int id;
			JObject slot = int.TryParse(At(s, index), out id) ? Slots.FirstOrDefault(x => (int)x["id"] == id) : null;
			if (slot == null) throw Fail(ErrorUnknownItem);
			if (SlotStatus(slot, p) != 1 && slot != PromoSlot(p)) throw Fail(ErrorGameLocked);
			return slot;
		}

		private IEnumerable<JObject> AvailableStores(Player p, DateTime now)
		{
			return m_catalogue["stores"].Cast<JObject>().Where(x => (x["hours"] == null || p.Created.AddHours((double)x["hours"]) > now) && !p.BoughtStores.Contains((int)x["id"]));
		}

		private JObject Shops(Player p, DateTime now)
		{
			JObject shops = new JObject();
			foreach (JObject store in AvailableStores(p, now))
			{
				JObject shop = (JObject)store.DeepClone();
				shop.Remove("key");
				shop.Remove("hours");
				shop.Remove("limit_one");
				if (store["hours"] != null)
				{
					shop["time_left"] = SecondsUntil(p.Created.AddHours((double)store["hours"]), now);
				}
				shops[(string)store["key"]] = shop;
			}
			return shops;
		}

		#endregion

		#region Helpers

		private static JObject Feature(JObject answer, string name, JToken value)
		{
			if (answer["features"] == null)
			{
				answer["features"] = new JObject();
			}
			answer["features"][name] = value;
			return answer;
		}

		private static JObject Error(int reason)
		{
			return new JObject { { "status", "error" }, { "reason", reason } };
		}

		private static Exception Fail(int reason)
		{
			return new ServerException(reason);
		}

		private static string At(string[] s, int index)
		{
			if (index >= s.Length || s[index].Length == 0) throw Fail(ErrorBadRequest);
			return s[index];
		}

		private Player PlayerAt(string[] s, int index)
		{
			int id;
			Player p;
			if (!int.TryParse(At(s, index), out id) || !m_players.TryGetValue(id, out p)) throw Fail(ErrorUnknownPlayer);
			return p;
		}

		private static long Number(NameValueCollection q, string name)
		{
			long value;
			if (!long.TryParse(q[name], out value)) throw Fail(ErrorBadRequest);
			return value;
		}

		private static void CheckKey(string key, string plain)
		{
			if (key == null || !string.Equals(key, Md5(plain), StringComparison.OrdinalIgnoreCase)) throw Fail(ErrorBadKey);
		}

		public static string Md5(string text)
		{
			using (MD5 md5 = MD5.Create())
			{
				return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(x => x.ToString("x2")));
			}
		}

		private static long SecondsUntil(DateTime time, DateTime now)
		{
			return Math.Max(0, (long)Math.Ceiling((time - now).TotalSeconds));
		}

		#endregion
	}
}
