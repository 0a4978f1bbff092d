namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Runs through the numbers of a range, over and over, for a while, and ends on a target number.
	/// </summary>
	public class RandomNumberCycler
	{
		int   m_iMin;
		int   m_iMax;
		int   m_iTarget;
		int   m_iCycles;
		float m_fStartTime;
		float m_fDuration;
		int   m_iCurrent;
		bool  m_bInterpolating;

		/// <summary>
		/// From fStartTime, over fDuration ms, goes iCycles times through the numbers from iMin to
		/// iMax (excluded), then on to iTarget.
		/// </summary>
		public void QueueStart(int iMin, int iMax, float fStartTime, float fDuration, int iCycles, int iTarget)
		{
			m_iMin           = iMin;
			m_iMax           = iMax;
			m_fStartTime     = fStartTime;
			m_fDuration      = fDuration;
			m_iCycles        = iCycles;
			m_iTarget        = iTarget;
			m_iCurrent       = iMin;
			m_bInterpolating = true;
		}

		public void Update()
		{
			if (!m_bInterpolating) { return; }
			float fProgress = m_fDuration > 0f ? (PhantomUtil.PhantomGetTimeMS() - m_fStartTime) / m_fDuration : 1f;
			if (fProgress < 0f) { return; }
			if (fProgress >= 1f)
			{
				m_iCurrent       = m_iTarget;
				m_bInterpolating = false;
				return;
			}
			int iRange = m_iMax - m_iMin;
			int iSteps = m_iCycles * iRange + (m_iTarget - m_iMin);
			m_iCurrent = m_iMin + (int)(iSteps * fProgress) % iRange;
		}

		public bool GetIsCurrentlyInterpolating()
		{
			return m_bInterpolating;
		}

		public int GetCurrentNumber()
		{
			return m_iCurrent;
		}
	}
}
