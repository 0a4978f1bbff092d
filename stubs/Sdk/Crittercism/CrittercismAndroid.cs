// Stand-in for the Crittercism monitoring SDK: it logs one line a call (the questions aside) and keeps only the opt-out and the values of open transactions.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class CrittercismAndroid
{
	static readonly Dictionary<string, int> s_values = new Dictionary<string, int>();
	static bool s_optOut;

	public static void Init(string appId)
	{
		// appId is ignored here, whereas the Crittercism SDK starts its reporting for that app id.
		Debug.Log("Crittercism: Init");
	}

	public static void SetUsername(string username)
	{
		Debug.Log("Crittercism: SetUsername " + username);
	}

	public static void SetMetadata(IDictionary<string, string> metadata)
	{
		Debug.Log("Crittercism: SetMetadata " + string.Join(", ", metadata.Select(m => m.Key + "=" + m.Value)));
	}

	public static void SetOptOutStatus(bool optOut)
	{
		Debug.Log("Crittercism: SetOptOutStatus " + optOut);
		s_optOut = optOut;
	}

	public static bool GetOptOutStatus()
	{
		return s_optOut;
	}

	public static void LogHandledException(Exception e)
	{
		Debug.Log("Crittercism: LogHandledException " + e.GetType().Name + ": " + e.Message);
	}

	public static void LeaveBreadcrumb(string breadcrumb)
	{
		Debug.Log("Crittercism: LeaveBreadcrumb " + breadcrumb);
	}

	public static void BeginTransaction(string transactionName)
	{
		Debug.Log("Crittercism: BeginTransaction " + transactionName);
		s_values[transactionName] = 0;
	}

	public static void EndTransaction(string transactionName)
	{
		Debug.Log("Crittercism: EndTransaction " + transactionName);
		s_values.Remove(transactionName);
	}

	public static void FailTransaction(string transactionName)
	{
		Debug.Log("Crittercism: FailTransaction " + transactionName);
		s_values.Remove(transactionName);
	}

	public static void CancelTransaction(string transactionName)
	{
		Debug.Log("Crittercism: CancelTransaction " + transactionName);
		s_values.Remove(transactionName);
	}

	public static void SetTransactionValue(string transactionName, int value)
	{
		Debug.Log("Crittercism: SetTransactionValue " + transactionName + " " + value);
		s_values[transactionName] = value;
	}

	public static int GetTransactionValue(string transactionName)
	{
		int value;
		return s_values.TryGetValue(transactionName, out value) ? value : 0;
	}
}
