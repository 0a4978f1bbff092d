/*
 * Base service contract. Each service knows its ISGClient provider and routes messages by type:
 * receivers subscribe through Add<T> with a uint priority that defaults to UInt32.MaxValue, and
 * Broadcast and Cancel take the message object.
 */
using UnityEngine;
using System;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	public interface ISGService : IDisposable, ISGLogging, ISGJsonReference
	{
		ISGClient Provider { get; }

		void Add<T>(UnityAction<T> receiver, uint priority = UInt32.MaxValue);

		bool Broadcast(object args);

		void Cancel(object args);

		void Remove<T>(UnityAction<T> receiver);
	}
}
