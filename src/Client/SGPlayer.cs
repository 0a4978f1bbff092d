/*
 * Properties are mapped by the JSON names on them. ID and Credits are set through their setters,
 * so reading a new answer into an existing record fires their events only for values that differ.
 */
using Newtonsoft.Json;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	/// <summary>
	/// The player record: id, UUID, credits and bet options. ID and Credits raise their events
	/// when they change.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class SGPlayer : SGRecord, ISGPlayer
	{
		class IDChangedEvent : UnityEvent<int> { }
		class CreditChangedEvent : UnityEvent<long> { }

		int m_id;
		long m_credits;

		public SGPlayer()
		{
			// Both events are created before any setter can run, including the setters called
			// during deserialization, so Invoke never meets null.
			OnIDChanged = new IDChangedEvent();
			OnCreditChanged = new CreditChangedEvent();
		}

		[JsonProperty("id")]
		public int ID
		{
			get { return m_id; }
			set
			{
				if (value != m_id)
				{
					m_id = value;
					OnIDChanged.Invoke(value);
				}
			}
		}

		public UnityEvent<int> OnIDChanged { get; private set; }

		[JsonProperty("uuid")]
		public string UUID { get; set; }

		[JsonProperty("credits")]
		public long Credits
		{
			get { return m_credits; }
			set
			{
				// Setting the same value raises nothing: credits going from 1000 to 1000 stay
				// silent, and going to 1200 invokes the event with 1200.
				if (value != m_credits)
				{
					m_credits = value;
					OnCreditChanged.Invoke(value);
				}
			}
		}

		public UnityEvent<long> OnCreditChanged { get; private set; }

		[JsonProperty("default_bet")]
		public long DefaultBet { get; set; }

		[JsonProperty("bet_amounts")]
		public long[] BetAmounts { get; set; }
	}
}
