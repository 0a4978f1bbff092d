// Stand-in for the renderer: a queued action that starts a sprite's animation, lasting the given duration.
namespace RENNOTIA.Foundation.Slot.Hydra
{
	public class StartAnimationAction : IQueuedAction
	{
		PhantomSprite m_sprite;
		QueuedActionTimeInfo m_timeInfo;

		public StartAnimationAction(PhantomSprite sprite, float fDuration)
		{
			m_sprite   = sprite;
			m_timeInfo = new QueuedActionTimeInfo(0f, fDuration);
		}

		public QueuedActionTimeInfo TimeInfo
		{
			get { return m_timeInfo; }
		}

		public void QueueAction(QueuedActionTimeInfo _timeInfo)
		{
			m_timeInfo = new QueuedActionTimeInfo(_timeInfo.StartTime, m_timeInfo.Duration);
			m_sprite.QueueStartAnimation(_timeInfo.StartTime);
		}
	}
}
