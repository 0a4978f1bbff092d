// Stand-in for the Unity engine's Debug: log lines go to standard error.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static bool isDebugBuild { get; set; }

		public static Action<string> Output = line => Console.Error.WriteLine(line);

		public static void Log (object message)
		{
			Output(Convert.ToString(message));
		}

		public static void LogWarning (object message)
		{
			Output("Warning: " + message);
		}

		public static void LogError (object message)
		{
			Output("Error: " + message);
		}

		public static void LogException (Exception exception)
		{
			Output("Exception: " + exception);
		}
	}
}
