// Stand-in for the renderer: a queued action that sets a sprite's current tile when its time comes (on the games' clock).
namespace RENNOTIA.Foundation.Slot.Hydra
{
	public class SetCurrentTileAction : IQueuedAction
	{
		PhantomSprite m_sprite;
		int m_iTile;
		QueuedActionTimeInfo m_timeInfo = new QueuedActionTimeInfo(0f, 0f);

		public SetCurrentTileAction(PhantomSprite sprite, int iTile)
		{
			m_sprite = sprite;
			m_iTile  = iTile;
		}

		public QueuedActionTimeInfo TimeInfo
		{
			get { return m_timeInfo; }
		}

		public void QueueAction(QueuedActionTimeInfo _timeInfo)
		{
			m_timeInfo = new QueuedActionTimeInfo(_timeInfo.StartTime, 0f);
			HydraTime.StartTimer(_timeInfo.StartTime - HydraTime.Time, false, -1, () => m_sprite.SetCurrentTile(m_iTile));
		}
	}
}
