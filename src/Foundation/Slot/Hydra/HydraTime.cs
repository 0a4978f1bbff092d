namespace RENNOTIA.Foundation.Slot.Hydra
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// The games' clock (ms) and their timers: a timer is made once with its callback and started or
	/// restarted by its id; the game's frame update fires the timers whose time has come.
	/// </summary>
	public static class HydraTime
	{
		class Timer
		{
			public Action callback;
			public float  fDuration;
			public float  fFireTime = -1f;
			public bool   bRepeat;
		}

		static readonly List<Timer> m_timers = new List<Timer>();

		public static float Time
		{
			get { return PhantomUtil.PhantomGetTimeMS(); }
		}

		/// <summary>
		/// Makes a stopped timer with the callback, or gives the callback to the timer already made
		/// under the id; returns the timer's id.
		/// </summary>
		public static int InitializeTimer(int id, Action callback)
		{
			if (id >= 0 && id < m_timers.Count)
			{
				m_timers[id].callback = callback;
				return id;
			}
			m_timers.Add(new Timer { callback = callback });
			return m_timers.Count - 1;
		}

		/// <summary>
		/// Starts (or restarts) the timer of the id to fire after the duration (ms); with id -1 a new
		/// timer is made for the callback. A callback given replaces the timer's own.
		/// </summary>
		public static int StartTimer(float fDuration, bool bRepeat, int id, Action callback = null)
		{
			if (id < 0 || id >= m_timers.Count)
			{
				id = InitializeTimer(-1, callback);
			}
			Timer timer = m_timers[id];
			if (callback != null) { timer.callback = callback; }
			timer.fDuration = fDuration;
			timer.bRepeat   = bRepeat;
			timer.fFireTime = Time + fDuration;
			return id;
		}

		/// <summary>
		/// Fires each timer whose time has come.
		/// </summary>
		public static void Update()
		{
			float now = Time;
			for (int i = 0; i < m_timers.Count; i++)
			{
				Timer timer = m_timers[i];
				if (timer.fFireTime < 0f || timer.fFireTime > now) { continue; }
				timer.fFireTime = timer.bRepeat ? now + timer.fDuration : -1f;
				if (timer.callback != null) { timer.callback(); }
			}
		}
	}
}
