namespace RENNOTIA.Foundation.Slot.Hydra
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// The actions queued to run on a game at their times (ms); each frame runs those that are due,
	/// in the order they were queued.
	/// </summary>
	public class HydraActionQueue
	{
		class QueuedAction
		{
			public float fTime;
			public Action<HydraReelSlotGame> action;
		}

		readonly List<QueuedAction> m_actions = new List<QueuedAction>();

		public void Queue(float fTime, Action<HydraReelSlotGame> action)
		{
			m_actions.Add(new QueuedAction { fTime = fTime, action = action });
		}

		public void Update(HydraReelSlotGame game)
		{
			float now = PhantomUtil.PhantomGetTimeMS();
			for (int i = 0; i < m_actions.Count; i++)
			{
				if (m_actions[i].fTime > now) { continue; }
				QueuedAction due = m_actions[i];
				m_actions.RemoveAt(i);
				i--;
				due.action(game);
			}
		}
	}
}
