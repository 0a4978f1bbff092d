namespace RENNOTIA.Foundation.Slot.Hydra
{
	using System.Collections.Generic;

	/// <summary>
	/// With the anti-cheat on, keeps values of the game (e.g. the free spins left) by handle, so that
	/// a change made outside the game can be told from the game's own.
	/// </summary>
	public class HydraValueTracker
	{
		readonly Dictionary<int, long> m_values = new Dictionary<int, long>();
		int m_iNextHandle;

		public int TrackValue(long value)
		{
			m_values[m_iNextHandle] = value;
			return m_iNextHandle++;
		}

		public void RemoveTrackedValue(int handle)
		{
			m_values.Remove(handle);
		}
	}
}
