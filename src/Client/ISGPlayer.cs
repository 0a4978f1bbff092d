/*
 * Player contract exposing ID, UUID, credits, default bet and the list of bet amounts. It also
 * exposes UnityEvents named for ID and credit changes, and Credits is the only settable member.
 */
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	public interface ISGPlayer
	{
		int ID { get; }
		UnityEvent<int> OnIDChanged { get; }

		string UUID { get; }

		long Credits { get; set; }
		UnityEvent<long> OnCreditChanged { get; }

		long DefaultBet { get; }
		long[] BetAmounts { get; }
	}
}
