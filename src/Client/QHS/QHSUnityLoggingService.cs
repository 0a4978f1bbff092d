using System;
using RENNOTIA.Client.QHS;

namespace RENNOTIA.Client.QHS
{
    /// <summary>
    /// Generic logging service for Unity's Console
    /// </summary>
    public class QHSUnityLoggingService : SGUnityLoggingService
    {
        /// <summary>
        /// Logcat max length.
        /// </summary>
        private const int logcatMaxLength = 4096;

        /// <summary>
        /// Splits long messages into chunks of 4096 characters for logcat. For example, 9000
        /// characters give chunks of 4096, 4096 and 808.
        /// </summary>
        private void PrintLog(object obj, LogType logType)
        {
            if (obj == null || obj.ToString() == null)
                return;

            // print out
            string outputString = obj.ToString();
            if (outputString.Length > 0)
            {
                int numChunks = outputString.Length / logcatMaxLength;
                // The loop runs numChunks + 1 times. When the length is an exact multiple of 4096,
                // the last pass prints an empty string.
                for (int i = 0; i <= numChunks; i++)
                {
                    string newObjectToLog;
                    var endSubstringIndex = logcatMaxLength * (i + 1);
                    if (endSubstringIndex >= outputString.Length)
                    {
                        newObjectToLog = outputString.Substring(logcatMaxLength * i);
                    }
                    else
                    {
                        newObjectToLog = outputString.Substring(logcatMaxLength * i, logcatMaxLength);
                    }
                    PrintLogType(newObjectToLog, logType);
                }
            }
        }

        private void PrintLogType(object obj, LogType logType)
        {
            switch (logType)
            {
                case LogType.Log: UnityEngine.Debug.Log(obj); break;
                case LogType.LogWarning: UnityEngine.Debug.LogWarning(obj); break;
                case LogType.LogError: UnityEngine.Debug.LogError(obj); break;
            }
        }

        /// <summary>
        /// Writes a log message
        /// </summary>
        /// <param name="level">Log level</param>
        /// <param name="message">Log message</param>
        public override void Log(LogLevel level, string message)
        {
            if (!IsLogged(level))
                return;
            PrintLog(message, LogType.Log);
        }

        /// <summary>
        /// Writes a log message using an object
        /// </summary>
        /// <param name="level">Log level</param>
        /// <param name="messageObject">Log message object</param>
        public override void Log(LogLevel level, object obj)
        {
            if (!IsLogged(level))
                return;
            PrintLog(obj, LogType.Log);
        }

        /// <summary>
        /// Writes a warning message
        /// </summary>
        /// <param name="level">Log level</param>
        /// <param name="message">Log message</param>
        public override void LogWarning(LogLevel level, string message)
        {
            if (!IsWarned(level))
                return;
            PrintLog(message, LogType.LogWarning);
        }

        /// <summary>
        /// Writes a log message using a warning
        /// </summary>
        /// <param name="level">Log level</param>
        /// <param name="messageObject">Log message object</param>
        public override void LogWarning(LogLevel level, object obj)
        {
            if (!IsWarned(level))
                return;
            PrintLog(obj, LogType.LogWarning);
        }

        /// <summary>
        /// Writes an error message
        /// </summary>
        /// <param name="level">Log level</param>
        /// <param name="message">Log message</param>
        public override void LogError(LogLevel level, string message)
        {
            if (!IsErrored(level))
                return;

            PrintLog(message, LogType.LogError);
        }

        /// <summary>
        /// Writes a log message using an error
        /// </summary>
        /// <param name="level">Log level</param>
        /// <param name="messageObject">Log message object</param>
        public override void LogError(LogLevel level, object obj)
        {
            if (!IsErrored(level))
                return;
    
            PrintLog(obj, LogType.LogError);
        }

        /// <summary>
        /// Writes a log message using an exception
        /// </summary>
        /// <param name="level">Log level</param>
        /// <param name="messageObject">Log message object</param>
        public override void LogException(LogLevel level, Exception ex)
        {
            if (!IsExceptioned(level))
                return;

            // Exceptions are passed to Unity as they are, without being split into chunks.
            UnityEngine.Debug.LogException(ex);
        }

        private enum LogType
        {
            Log,
            LogWarning,
            LogError
        }

    }
}
