/*
 * Record service contract exposing a cheat-capability feature and a call that resets every record
 * to its default.
 */
using System;

namespace RENNOTIA.Client
{
	public interface ISGRecordService : IDisposable, ISGLogging, ISGService
	{
		SGCanCheatFeature CanCheat { get; }

		void ResetAllRecordsToDefault();
	}
}
