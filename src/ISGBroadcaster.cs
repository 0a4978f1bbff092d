/*
 * A typed message bus in which receivers register per argument type, with priority defaulting to
 * uint.MaxValue. Broadcast sends any object and returns a bool.
 */
using UnityEngine.Events;

namespace RENNOTIA
{
	public interface ISGBroadcaster
	{
		void Add<T>(UnityAction<T> receiver, uint priority = uint.MaxValue);
		bool Broadcast(object args);
		void Cancel(object args);
		void Remove<T>(UnityAction<T> receiver);
		void RemoveAll();
		void RemoveAll<T>();
	}
}
