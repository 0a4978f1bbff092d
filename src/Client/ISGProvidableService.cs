/*
 * Service that a provider manages. It keeps a settable reference count, receives its ISGClient
 * through Initialize and is started through StartService.
 */
using UnityEngine;
using System;

namespace RENNOTIA.Client
{
	public interface ISGProvidableService : IDisposable, ISGLogging, ISGService
	{
		int ReferenceCount { get; set; }

		void Initialize(ISGClient provider);

		void StartService();
	}
}
