/*
 * Holds tournament state from the server: id, completion flag, player and leader lists, timing,
 * prize, payout, contribution, player count, payout table and type. Opt-in serialization binds
 * only the fields with JsonProperty. TournamentEndTime and IsWinner have none, so they keep their
 * defaults until other code sets them. Tournament players add id, platform, score, contribution
 * and position to the base player data.
 */
using System;
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
	[JsonObject("tournament", MemberSerialization = MemberSerialization.OptIn)]
	public class QHSTournamentInfoFeatureData: SGRecordKeyObject
	{
		#region Time
		/// <summary>
		/// The end time of the tournament.
		/// </summary>
		public DateTime TournamentEndTime;
		#endregion

		#region Server Json Data
		[JsonProperty("id")]
		public int Id;

		[JsonProperty("completed")]
		public bool Completed;

		[JsonProperty("players")]
		public QHSTournamentPlayerData[] Players;

		[JsonProperty("leaders")]
		public QHSTournamentPlayerData[] Leaders;

		/// <summary>
		/// Nullable, so a missing or null value stays null instead of becoming zero; the same holds
		/// for Payout, TotalTime and NextStarts.
		/// </summary>
		[JsonProperty("seconds_remaining")]
		public long? SecondsRemaining;

		[JsonProperty("prize_credits")]
		public long PrizeCredits;

		[JsonProperty("payout")]
		public long? Payout;

		[JsonProperty("contribution")]
		public long Contribution;

		[JsonProperty("player_count")]
		public long PlayerCount;

		[JsonProperty("payout_table")]
		public float[] PayoutTable;

		[JsonProperty("total_time")]
		public long? TotalTime;

		[JsonProperty("next_starts")]
		public long? NextStarts;

		[JsonProperty("type")]
		public int Type;
		#endregion

		#region Local Calculated Data
		/// <summary>
		/// Not read from JSON and starts false.
		/// </summary>
		public bool IsWinner;
		#endregion
	}

	public class QHSTournamentPlayerData: QHSBasePlayerInfoData
	{
		[JsonProperty("player_id")]
		public int PlayerId;

		[JsonProperty("user_id")]
		public string UserId;

		[JsonProperty("platform")]
		public string Platform;

		[JsonProperty("score")]
		public long Score;

		[JsonProperty("contribution")]
		public long Contribution;

		[JsonProperty("position")]
		public int Position;

		/// <summary>
		/// Answers the base FacebookId with the user_id value from the reply.
		/// </summary>
		public override string FacebookId { get { return UserId; } }
	}
}
