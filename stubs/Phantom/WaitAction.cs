// Stand-in for the renderer: a queued action that does nothing for its duration.
namespace RENNOTIA.Foundation.Slot.Hydra
{
	public class WaitAction : IQueuedAction
	{
		QueuedActionTimeInfo m_timeInfo;

		public WaitAction(float fDuration)
		{
			m_timeInfo = new QueuedActionTimeInfo(0f, fDuration);
		}

		public QueuedActionTimeInfo TimeInfo
		{
			get { return m_timeInfo; }
		}

		public void QueueAction(QueuedActionTimeInfo _timeInfo)
		{
			m_timeInfo = new QueuedActionTimeInfo(_timeInfo.StartTime, m_timeInfo.Duration);
		}
	}
}
