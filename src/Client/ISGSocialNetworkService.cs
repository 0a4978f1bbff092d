/*
 * Base contract for social network services, adding only an IsLoggedIn flag to ISGService.
 */
using System;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	public interface ISGSocialNetworkService : IDisposable, ISGLogging, ISGService
	{
		bool IsLoggedIn { get; }
	}
}
