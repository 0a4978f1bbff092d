/*
 * Each member forwards straight to a static CrittercismAndroid call, and the service holds no
 * state of its own. Init is called only from StartService, with the AppId each derived class
 * supplies.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Crash and transaction reporting through the Crittercism SDK, started in StartService with
	/// the AppId of the derived service.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public abstract class SGCrittercismService : SGMonoBehaviourService, ISGCrittercismService
	{
		protected abstract string AppId { get; }

		public override void StartService()
		{
			base.StartService();
			CrittercismAndroid.Init(AppId);
		}

		public string Username
		{
			// Write-only: the value goes to the SDK and cannot be read back through this service.
			set { CrittercismAndroid.SetUsername(value); }
		}

		public bool OptOut
		{
			// Read from the SDK on every get, so no value is cached here.
			get { return CrittercismAndroid.GetOptOutStatus(); }
			set { CrittercismAndroid.SetOptOutStatus(value); }
		}

		public IDictionary<string, string> MetaData
		{
			// Write-only, and the whole dictionary is handed to SetMetadata.
			set { CrittercismAndroid.SetMetadata(value); }
		}

		public void LogHandledException(Exception e)
		{
			CrittercismAndroid.LogHandledException(e);
		}

		public void LeaveBreadcrumb(string breadcrumb)
		{
			CrittercismAndroid.LeaveBreadcrumb(breadcrumb);
		}

		public void BeginTransaction(string transactionName)
		{
			// Transactions are matched by name, so BeginTransaction and its EndTransaction or
			// FailTransaction must use the same string.
			CrittercismAndroid.BeginTransaction(transactionName);
		}

		public void EndTransaction(string transactionName)
		{
			CrittercismAndroid.EndTransaction(transactionName);
		}

		public void FailTransaction(string transactionName)
		{
			CrittercismAndroid.FailTransaction(transactionName);
		}

		public void SetTransactionValue(string transactionName, int value)
		{
			CrittercismAndroid.SetTransactionValue(transactionName, value);
		}

		public int GetTransactionValue(string transactionName)
		{
			return CrittercismAndroid.GetTransactionValue(transactionName);
		}
	}
}
