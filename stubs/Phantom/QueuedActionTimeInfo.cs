// Stand-in for the renderer: when a queued presentation action starts and how long it lasts (ms).
namespace RENNOTIA.Foundation.Slot.Hydra
{
	public class QueuedActionTimeInfo
	{
		float m_fStartTime;
		float m_fDuration;

		public QueuedActionTimeInfo(float fStartTime, float fDuration)
		{
			m_fStartTime = fStartTime;
			m_fDuration  = fDuration;
		}

		public float StartTime
		{
			get { return m_fStartTime; }
		}

		public float Duration
		{
			get { return m_fDuration; }
		}
	}
}
