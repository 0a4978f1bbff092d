/*
 * Gives model-view UI controllers the same QHS client access, logging and event helpers as the
 * non-generic QHSViewController. Awake resolves the client from the global singleton, takes its
 * logger and then runs the base Awake. Each Log method forwards to that logger, and each
 * communicator method forwards to the client's Add, Broadcast or Remove.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace RENNOTIA.Client.QHS
{
    /// <summary>
    /// Monobehaviour script for the quick hit slot mono-behaviours.  
    /// Contains local references to the client and the account information members, i.e. balance/points.
    /// </summary>
    public class QHSViewController<TModel, TView> : SGUIViewController<TModel, TView>, ISGLogging
        where TModel : SGUIViewModel<TModel>, new()
        where TView : SGUIView<TModel>
    {
        /// <summary>
        /// Cached client, null until Awake or the first read of Client fills it.
        /// </summary>
        private IQHSClient m_Client;

        /// <summary>
        /// Hides the base Client with the QHS-specific client interface. Fetched lazily, as in
        /// QHSViewController, so a screen created before its Awake (the loader) still gets it.
        /// </summary>
        protected new IQHSClient Client
        {
            get
            {
                // The lookup is retried on every read while the cache is null, so a missing client
                // costs a fresh lookup each time.
                if (m_Client == null)
                {
                    m_Client = SGSingleton<SGGlobals>.Instance.GetClient<IQHSClient>();
                }
                return m_Client;
            }
            private set
            {
                m_Client = value;
            }
        }

        /// <summary>
        /// Log methods need Awake to have run with a client present, because the logger is set only
        /// there.
        /// </summary>
        private ISGLogging Logger
        {
            get;
            set;
        }

        protected override void Awake()
        {
            // Assigning through the private setter refreshes the cache even if a lazy read already
            // filled it.
            Client = SGGlobals.Instance.GetClient<IQHSClient>();

            if (Client != null)
            {
                Logger = Client.Logger;
            }

            base.Awake();
        }

        /// <summary>
        /// SGLogging functions
        /// </summary>
        public void Log(string message)
        {
            Logger.Log(message);
        }

        public void Log(object obj)
        {
            Logger.Log(obj);
        }

        public void Log(LogLevel level, string message)
        {
            Logger.Log(level, message);
        }

        public void Log(LogLevel level, object obj)
        {
            Logger.Log(level, obj);
        }

        public void LogWarning(string message)
        {
            Logger.LogWarning(message);
        }

        public void LogWarning(object obj)
        {
            Logger.LogWarning(obj);
        }

        public void LogWarning(LogLevel level, string message)
        {
            Logger.LogWarning(level, message);
        }

        public void LogWarning(LogLevel level, object obj)
        {
            Logger.LogWarning(level, obj);
        }

        public void LogError(string message)
        {
            Logger.LogError(message);
        }

        public void LogError(object obj)
        {
            Logger.LogError(obj);
        }

        public void LogError(LogLevel level, string message)
        {
            Logger.LogError(level, message);
        }

        public void LogError(LogLevel level, object obj)
        {
            Logger.LogError(level, obj);
        }

        public void LogException(Exception ex)
        {
            Logger.LogException(ex);
        }

        public void LogException(LogLevel level, Exception ex)
        {
            Logger.LogException(level, ex);
        }
        /// SGLogging function end

        /// <summary>
        /// Communicator functions.
        /// </summary>
        public void Add<T>(UnityAction<T> receiver, uint priority = uint.MaxValue)
        {
            // Subscriptions are held by the shared client, not by this component, so each Add
            // needs a matching Remove before the object goes away.
            Client.Add<T>(receiver, priority);
        }

        public bool Broadcast(System.Object args)
        {
            // Returns whatever the client reports for the broadcast; the caller in these files
            // ignores it.
            return Client.Broadcast(args);
        }

        public void Remove<T>(UnityAction<T> receiver)
        {
            Client.Remove<T>(receiver);
        }

    }
}
