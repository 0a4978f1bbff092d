// Stand-in for the Crittercism monitoring SDK: it takes the calls and keeps only the opt-out and the values of open transactions.
using System;
using System.Collections.Generic;

public static class CrittercismAndroid
{
	static readonly Dictionary<string, int> s_values = new Dictionary<string, int>();
	static bool s_optOut;

	public static void Init(string appId)
	{
	}

	public static void SetUsername(string username)
	{
	}

	public static void SetMetadata(IDictionary<string, string> metadata)
	{
	}

	public static void SetOptOutStatus(bool optOut)
	{
		s_optOut = optOut;
	}

	public static bool GetOptOutStatus()
	{
		return s_optOut;
	}

	public static void LogHandledException(Exception e)
	{
	}

	public static void LeaveBreadcrumb(string breadcrumb)
	{
	}

	public static void BeginTransaction(string transactionName)
	{
		s_values[transactionName] = 0;
	}

	public static void EndTransaction(string transactionName)
	{
		s_values.Remove(transactionName);
	}

	public static void FailTransaction(string transactionName)
	{
		s_values.Remove(transactionName);
	}

	public static void CancelTransaction(string transactionName)
	{
		s_values.Remove(transactionName);
	}

	public static void SetTransactionValue(string transactionName, int value)
	{
		s_values[transactionName] = value;
	}

	public static int GetTransactionValue(string transactionName)
	{
		int value;
		return s_values.TryGetValue(transactionName, out value) ? value : 0;
	}
}
