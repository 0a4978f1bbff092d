using System;

namespace RENNOTIA.Client
{
	/// <summary>
	/// The client's logger, a service of its own.
	/// </summary>
	public interface ISGLoggingService : IDisposable, ISGLogging, ISGService
	{
	}
}
