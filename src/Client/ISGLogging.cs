/*
 * Defines bit-flag severity levels and a logging contract. Log, LogWarning and LogError each
 * accept a string or an object, with or without an explicit LogLevel, and LogException accepts an
 * exception.
 */
using System;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Flags, so levels combine bitwise. For example, Critical | Major is 1 | 2 = 3, and Testing is
	/// 16.
	/// </summary>
	[Flags]
	public enum LogLevel
	{
		Critical = 1 << 0,
		Major = 1 << 1,
		Minor = 1 << 2,
		Trivial = 1 << 3,
		Testing = 1 << 4,

		/// <summary>
		/// ~0 sets every bit, which is -1 as an int, so All contains any combination of the levels
		/// above.
		/// </summary>
		All = ~0
	}
	
	public interface ISGLogging
	{
		void Log(string message);
		void Log (object obj);
		void Log(LogLevel level, string message);
		void Log(LogLevel level, object obj);

		void LogWarning(string message);
		void LogWarning (object obj);
		void LogWarning(LogLevel level, string message);
		void LogWarning(LogLevel level, object obj);

		void LogError(string message);
		void LogError (object obj);
		void LogError(LogLevel level, string message);
		void LogError(LogLevel level, object obj);

		void LogException(Exception ex);
		void LogException(LogLevel level, Exception ex);
	}
}
