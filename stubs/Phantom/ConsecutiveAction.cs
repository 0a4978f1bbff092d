// Stand-in for the renderer: queued actions run one after the other, each starting when the ones before it have had their given durations.
namespace RENNOTIA.Foundation.Slot.Hydra
{
	using System.Collections.Generic;

	public class ConsecutiveAction : IQueuedAction
	{
		List<IQueuedAction> m_actions = new List<IQueuedAction>();
		List<float> m_offsets = new List<float>();
		QueuedActionTimeInfo m_timeInfo = new QueuedActionTimeInfo(0f, 0f);

		public void Enqueue(IQueuedAction action, float fDuration)
		{
			m_actions.Add(action);
			m_offsets.Add(m_timeInfo.Duration);
			m_timeInfo = new QueuedActionTimeInfo(m_timeInfo.StartTime, m_timeInfo.Duration + fDuration);
		}

		public QueuedActionTimeInfo TimeInfo
		{
			get { return m_timeInfo; }
		}

		public void QueueAction(QueuedActionTimeInfo _timeInfo)
		{
			m_timeInfo = new QueuedActionTimeInfo(_timeInfo.StartTime, m_timeInfo.Duration);
			for (int i = 0; i < m_actions.Count; i++)
			{
				m_actions[i].QueueAction(new QueuedActionTimeInfo(_timeInfo.StartTime + m_offsets[i], m_actions[i].TimeInfo.Duration));
			}
		}
	}
}
