/*
 * Extends the crash-reporting contract with a call that sets player data and a call that cancels a
 * named transaction.
 */
using System;
using RENNOTIA.Client;

namespace RENNOTIA.Client.QHS
{
	public interface IQHSMonitorService : IDisposable, ISGCrittercismService
	{
		void SetPlayerData (QHSPlayerInfoData player);
		void CancelTransaction (string transactionName);
	}
}
