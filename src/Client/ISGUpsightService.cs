/*
 * Service contract with a readable and writable Enabled flag and a write-only Offline flag.
 */
using System;

namespace RENNOTIA.Client
{
	public interface ISGUpsightService : IDisposable, ISGLogging, ISGService
	{
		bool Enabled { get; set; }

		bool Offline { set; }
	}
}
