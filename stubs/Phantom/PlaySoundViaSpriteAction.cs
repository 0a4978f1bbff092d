// Stand-in for the renderer: a queued action that plays a sample through a sprite's queue, lasting the given duration.
namespace RENNOTIA.Foundation.Slot.Hydra
{
	public class PlaySoundViaSpriteAction : IQueuedAction
	{
		PhantomSprite m_sprite;
		PhantomSample m_sample;
		QueuedActionTimeInfo m_timeInfo;

		public PlaySoundViaSpriteAction(PhantomSprite sprite, PhantomSample sample, float fDuration)
		{
			m_sprite   = sprite;
			m_sample   = sample;
			m_timeInfo = new QueuedActionTimeInfo(0f, fDuration);
		}

		public QueuedActionTimeInfo TimeInfo
		{
			get { return m_timeInfo; }
		}

		public void QueueAction(QueuedActionTimeInfo _timeInfo)
		{
			m_timeInfo = new QueuedActionTimeInfo(_timeInfo.StartTime, m_timeInfo.Duration);
			m_sprite.QueuePlaySound(_timeInfo.StartTime, m_sample);
		}
	}
}
