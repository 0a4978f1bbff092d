/*
 * Declares a crash-reporting service contract. Username and metadata are write-only, while opt-out
 * can be read and written. Named transactions are begun, ended or failed, and each carries an
 * integer value looked up by its transaction name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace RENNOTIA.Client
{
	public interface ISGCrittercismService : IDisposable, ISGLogging, ISGService
	{
		string Username { set; }

		bool OptOut { get; set; }
		IDictionary<string, string> MetaData { set; }

		void LogHandledException(Exception e);

		void LeaveBreadcrumb(string breadcrumb);

		void BeginTransaction(string transactionName);

		void EndTransaction(string transactionName);

		void FailTransaction(string transactionName);

		void SetTransactionValue(string transactionName, int value);

		int GetTransactionValue(string transactionName);
	}
}
