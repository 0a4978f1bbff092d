/*
 * Rate-us contract: an eligibility check and a call made once the user has rated.
 */
using System;

namespace RENNOTIA.Client.QHS
{
	public interface IQHSRateUsService : IDisposable, ISGLogging, ISGService
	{
		bool IsEligibleForRateUs ();

		void OnUserRated ();
	}
}
