/*
 * Offer-wall service contract with a readable and writable Enabled flag, a write-only Offline flag
 * and a call that opens the offer wall.
 */
using System;

namespace RENNOTIA.Client
{
	public interface ISGTapjoyService : IDisposable, ISGLogging, ISGService
	{
		bool Enabled { get; set; }

		bool Offline { set; }

		void OpenOfferWall();
	}
}
