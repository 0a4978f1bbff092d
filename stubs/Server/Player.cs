// Stand-in for the game server and download server: one in-memory player account of the game server.
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace RENNOTIA.Server
{
	public class Player
	{
		/// <summary>
		/// A lucky-chest reward or an active boost; Kind is the rewards feature key it belongs to.
		/// </summary>
		public class Reward
		{
			public string Kind { get; set; }
			public string Type { get; set; }
			public int Level { get; set; }
			public double Value { get; set; }
			public long Duration { get; set; }
			public DateTime Until { get; set; }
		}

		public Player(int id, DateTime now)
		{
			Id = id;
			FirstName = "Player " + id;
			Level = 1;
			Created = now;
			WheelNext = now;
			DailyNext = now;
			SocialDay = now.Date;
			Gifts = new List<JObject>();
			Messages = new List<JObject>();
			Gifted = new List<string>();
			Asked = new List<string>();
			Invited = new List<string>();
			BoughtStores = new HashSet<int>();
			Rewards = new List<Reward>();
			Boosts = new List<Reward>();
			JackpotWinsSeen = new Dictionary<int, int>();
		}

		public int Id { get; private set; }
		public string GuestUuid { get; set; }
		public string FacebookId { get; set; }
		public string FirstName { get; set; }
		public DateTime Created { get; private set; }

		public long Credits { get; set; }
		public int Level { get; set; }
		public long Xp { get; set; }
		public long Spins { get; set; }
		public int LastGame { get; set; }
		public int Purchases { get; set; }

		public DateTime WheelNext { get; set; }
		public DateTime? WheelLast { get; set; }
		public int WheelStop { get; set; }

		public DateTime DailyNext { get; set; }
		public DateTime? DailyLast { get; set; }
		public int DailyStreak { get; set; }
		public bool DailyShown { get; set; }
		public JObject DailyPending { get; set; }

		public List<JObject> Gifts { get; private set; }
		public DateTime SocialDay { get; set; }
		public List<string> Gifted { get; private set; }
		public List<string> Asked { get; private set; }
		public List<string> Invited { get; private set; }

		public List<JObject> Messages { get; private set; }
		public string Referrer { get; set; }
		public HashSet<int> BoughtStores { get; private set; }

		/// <summary>
		/// Per slot, the number of its jackpot's wins this player has been told of.
		/// </summary>
		public Dictionary<int, int> JackpotWinsSeen { get; private set; }

		public int PromoRound { get; set; }
		public long PromoXp { get; set; }

		public JObject TournamentResult { get; set; }
		public long TournamentPrize { get; set; }

		public int MissionLevel { get; set; }
		public DateTime MissionStart { get; set; }
		public DateTime MissionEnd { get; set; }
		public DateTime ClaimEnd { get; set; }
		public int MissionTarget { get; set; }
		public int MissionProgress { get; set; }
		public string MissionStatus { get; set; }
		public List<Reward> Rewards { get; private set; }
		public List<Reward> Boosts { get; private set; }

		/// <summary>
		/// The per-day social lists start again on a new day.
		/// </summary>
		public void RollSocialDay(DateTime now)
		{
			if (SocialDay != now.Date)
			{
				SocialDay = now.Date;
				Gifted.Clear();
				Asked.Clear();
				Invited.Clear();
			}
		}
	}
}
