// Stand-in for the renderer: a queued action that gives a sprite the text of a setter when its time comes (on the games' clock).
namespace RENNOTIA.Foundation.Slot.Hydra
{
	public class SetTextQueuedAction : IQueuedAction
	{
		PhantomSprite m_sprite;
		TextStringSetter m_setter;
		QueuedActionTimeInfo m_timeInfo = new QueuedActionTimeInfo(0f, 0f);

		public SetTextQueuedAction(PhantomSprite sprite, TextStringSetter setter)
		{
			m_sprite = sprite;
			m_setter = setter;
		}

		public QueuedActionTimeInfo TimeInfo
		{
			get { return m_timeInfo; }
		}

		public void QueueAction(QueuedActionTimeInfo _timeInfo)
		{
			m_timeInfo = new QueuedActionTimeInfo(_timeInfo.StartTime, 0f);
			HydraTime.StartTimer(_timeInfo.StartTime - HydraTime.Time, false, -1, () => m_sprite.SetText(m_setter.Text));
		}
	}
}
