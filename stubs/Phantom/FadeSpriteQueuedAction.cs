// Stand-in for the renderer: a queued action that fades a sprite from one level to another.
namespace RENNOTIA.Foundation.Slot.Hydra
{
	public class FadeSpriteQueuedAction : IQueuedAction
	{
		PhantomSprite m_sprite;
		float m_fFrom;
		float m_fTo;
		QueuedActionTimeInfo m_timeInfo;

		public FadeSpriteQueuedAction(PhantomSprite sprite, float fFrom, float fTo, float fDuration = 0f)
		{
			m_sprite   = sprite;
			m_fFrom    = fFrom;
			m_fTo      = fTo;
			m_timeInfo = new QueuedActionTimeInfo(0f, fDuration);
		}

		public QueuedActionTimeInfo TimeInfo
		{
			get { return m_timeInfo; }
		}

		public void QueueAction(QueuedActionTimeInfo _timeInfo)
		{
			m_timeInfo = new QueuedActionTimeInfo(_timeInfo.StartTime, m_timeInfo.Duration);
			m_sprite.QueueFade(_timeInfo.StartTime, m_fFrom, m_fTo, m_timeInfo.Duration);
		}
	}
}
