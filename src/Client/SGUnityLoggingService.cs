/*
 * Each kind of message has its own LogLevel mask, and a call passes when its level shares at least
 * one bit with that mask. The methods without a level pass LogLevel.All, so they pass whenever the
 * mask has any bit set.
 */
using System;
using Newtonsoft.Json;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Logs to Unity's console. Calls without a level count as every level; each kind of message
	/// is written only when its level is in the kind's mask, all levels by default.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class SGUnityLoggingService : SGService, ISGLoggingService
	{
		/// <summary>
		/// All four masks start at All and no code here changes them; derived classes can test them
		/// only through the protected checks.
		/// </summary>
		LogLevel m_logged = LogLevel.All;
		LogLevel m_warned = LogLevel.All;
		LogLevel m_errored = LogLevel.All;
		LogLevel m_exceptioned = LogLevel.All;

		public SGUnityLoggingService()
		{
		}

		protected bool IsLogged(LogLevel level)
		{
			// Bitwise AND, so a level with no bits set never passes, whatever the mask.
			return (m_logged & level) != 0;
		}

		protected bool IsWarned(LogLevel level)
		{
			return (m_warned & level) != 0;
		}

		protected bool IsErrored(LogLevel level)
		{
			return (m_errored & level) != 0;
		}

		protected bool IsExceptioned(LogLevel level)
		{
			return (m_exceptioned & level) != 0;
		}

		public override void Log(string message)
		{
			Log(LogLevel.All, message);
		}

		public override void Log(object obj)
		{
			Log(LogLevel.All, obj);
		}

		public override void Log(LogLevel level, string message)
		{
			if (IsLogged(level)) UnityEngine.Debug.Log(message);
		}

		public override void Log(LogLevel level, object obj)
		{
			// The object overloads hand the object itself to Unity, which writes it as text.
			if (IsLogged(level)) UnityEngine.Debug.Log(obj);
		}

		public override void LogWarning(string message)
		{
			LogWarning(LogLevel.All, message);
		}

		public override void LogWarning(object obj)
		{
			LogWarning(LogLevel.All, obj);
		}

		public override void LogWarning(LogLevel level, string message)
		{
			if (IsWarned(level)) UnityEngine.Debug.LogWarning(message);
		}

		public override void LogWarning(LogLevel level, object obj)
		{
			if (IsWarned(level)) UnityEngine.Debug.LogWarning(obj);
		}

		public override void LogError(string message)
		{
			LogError(LogLevel.All, message);
		}

		public override void LogError(object obj)
		{
			LogError(LogLevel.All, obj);
		}

		public override void LogError(LogLevel level, string message)
		{
			if (IsErrored(level)) UnityEngine.Debug.LogError(message);
		}

		public override void LogError(LogLevel level, object obj)
		{
			if (IsErrored(level)) UnityEngine.Debug.LogError(obj);
		}

		public override void LogException(Exception ex)
		{
			LogException(LogLevel.All, ex);
		}

		public override void LogException(LogLevel level, Exception ex)
		{
			// Passes the exception object to Unity, which logs it as an exception together with
			// its stack trace.
			if (IsExceptioned(level)) UnityEngine.Debug.LogException(ex);
		}
	}
}
