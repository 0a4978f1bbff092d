using System;

namespace RENNOTIA.Client
{
	/// <summary>
	/// A providable service that lives as a component on the client's "Services" object (see
	/// SGMonoBehaviourService).
	/// </summary>
	public interface ISGMonoBehaviourService : IDisposable, ISGLogging, ISGProvidableService, ISGMonoBehaviour
	{
	}
}
