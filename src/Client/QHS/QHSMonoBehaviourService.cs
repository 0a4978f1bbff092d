/*
 * Base for MonoBehaviour services that need the typed client. Initialize stores the provider as
 * IQHSClient before the base setup runs, and every logging overload forwards its arguments
 * unchanged to the client's logger. When the client or its logger is absent, the call is dropped
 * silently, so logging through this class never throws a null reference.
 */
using System;

namespace RENNOTIA.Client.QHS
{
	public class QHSMonoBehaviourService : SGMonoBehaviourService
    {
		protected IQHSClient Client { get; private set; }

		/// <summary>
		/// The as cast leaves Client null when the provider is not an IQHSClient; no error is
		/// raised, and the logging overloads below then do nothing.
		/// </summary>
		public override void Initialize(ISGClient provider)
		{
			Client = provider as IQHSClient;
			// Client is assigned first, so it is already set while the base setup runs.
			base.Initialize(provider);
        }

        /// <summary>
        /// Each overload checks both values: Client is null before Initialize or after a failed
        /// cast, and Logger may be null on the client itself.
        /// </summary>
        public override void Log(string message)
        {
            if (Client != null && Client.Logger != null)
                Client.Logger.Log(message);
        }

        public override void Log(object obj)
        {
            if (Client != null && Client.Logger != null)
                Client.Logger.Log(obj);
        }

        public override void Log(LogLevel level, string message)
        {
            if (Client != null && Client.Logger != null)
                Client.Logger.Log(level, message);
        }

        public override void Log(LogLevel level, object obj)
        {
            if (Client != null && Client.Logger != null)
                Client.Logger.Log(level, obj);
        }

        public override void LogWarning(string message)
        {
            if (Client != null && Client.Logger != null)
                Client.Logger.LogWarning(message);
        }

        public override void LogWarning(object obj)
        {
            if (Client != null && Client.Logger != null)
                Client.Logger.LogWarning(obj);
        }

        public override void LogWarning(LogLevel level, string message)
        {
            if (Client != null && Client.Logger != null)
                Client.Logger.LogWarning(level, message);
        }

        public override void LogWarning(LogLevel level, object obj)
        {
            if (Client != null && Client.Logger != null)
                Client.Logger.LogWarning(level, obj);
        }

        public override void LogError(string message)
        {
            if (Client != null && Client.Logger != null)
                Client.Logger.LogError(message);
        }

        public override void LogError(object obj)
        {
            if (Client != null && Client.Logger != null)
                Client.Logger.LogError(obj);
        }

        public override void LogError(LogLevel level, string message)
        {
            if (Client != null && Client.Logger != null)
                Client.Logger.LogError(level, message);
        }

        public override void LogError(LogLevel level, object obj)
        {
            if (Client != null && Client.Logger != null)
                Client.Logger.LogError(level, obj);
        }

        /// <summary>
        /// Exceptions follow the same rule: with no logger the exception is discarded, not
        /// rethrown.
        /// </summary>
        public override void LogException(Exception ex)
        {
            if (Client != null && Client.Logger != null)
                Client.Logger.LogException(ex);
        }

        public override void LogException(LogLevel level, Exception ex)
        {
            if (Client != null && Client.Logger != null)
                Client.Logger.LogException(level, ex);
        }
	}
}
