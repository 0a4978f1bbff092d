// Stand-in for the renderer: a simple timer on the renderer's clock; it is done once, when asked after its time is up.
namespace RENNOTIA.Foundation
{
	public class PhantomSimpleTimer
	{
		float m_fEnd;
		bool  m_bStarted;

		public void StartTimer(float fStartTime, float fDuration)
		{
			m_fEnd     = fStartTime + fDuration;
			m_bStarted = true;
		}

		public void StartTimer(float fDuration)
		{
			StartTimer(PhantomUtil.PhantomGetTimeMS(), fDuration);
		}

		public void ResetTimer()
		{
			m_bStarted = false;
		}

		public bool IsStarted()
		{
			return m_bStarted;
		}

		/// <summary>
		/// True once when the time is up; the timer is then stopped.
		/// </summary>
		public bool IsDone()
		{
			if (!m_bStarted || PhantomUtil.PhantomGetTimeMS() < m_fEnd) { return false; }
			m_bStarted = false;
			return true;
		}

		public void Update()
		{
		}
	}
}
