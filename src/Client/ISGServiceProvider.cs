/*
 * Service registry keyed by type. Register<T> returns the registered instance, Provides and Get
 * query the registry, Unregister removes a service, and Services enumerates what is held.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Client
{
	public interface ISGServiceProvider : IDisposable
	{
		IEnumerable<ISGService> Services { get; }

		T Register<T>() where T : class, ISGProvidableService;

		bool Provides<T>() where T : ISGProvidableService;

		T Get<T>() where T : ISGProvidableService;

		void Unregister<T>() where T : ISGProvidableService;

		void OnServiceDebugGUI ();
	}
}
