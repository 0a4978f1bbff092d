// Stand-in for the renderer: queued actions started together; it lasts as long as the longest of those that block.
namespace RENNOTIA.Foundation.Slot.Hydra
{
	using System.Collections.Generic;

	public class SimultaneousAction : IQueuedAction
	{
		List<IQueuedAction> m_actions = new List<IQueuedAction>();
		QueuedActionTimeInfo m_timeInfo = new QueuedActionTimeInfo(0f, 0f);

		public void AddAction(IQueuedAction action, bool bBlocking)
		{
			m_actions.Add(action);
			if (bBlocking && action.TimeInfo.Duration > m_timeInfo.Duration)
			{
				m_timeInfo = new QueuedActionTimeInfo(m_timeInfo.StartTime, action.TimeInfo.Duration);
			}
		}

		public QueuedActionTimeInfo TimeInfo
		{
			get { return m_timeInfo; }
		}

		public void QueueAction(QueuedActionTimeInfo _timeInfo)
		{
			m_timeInfo = new QueuedActionTimeInfo(_timeInfo.StartTime, m_timeInfo.Duration);
			foreach (IQueuedAction action in m_actions)
			{
				action.QueueAction(new QueuedActionTimeInfo(_timeInfo.StartTime, action.TimeInfo.Duration));
			}
		}
	}
}
