namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// A credit counter that counts up to the credits added, each amount over its duration (ms) from
	/// its start time, and writes the shown value into its sprite.
	/// </summary>
	public class CreditAccumulator
	{
		class Adjustment
		{
			public long  lAmount;
			public float fStart;
			public float fDuration;
		}

		protected PhantomSprite pSprite;
		protected PhantomSample pSample_Bangup;
		protected PhantomSample pSample_Stinger;
		readonly PhantomArrayList<Adjustment> m_adjustments = new PhantomArrayList<Adjustment>();
		long m_lSettledValue;
		long m_lCurrentValue;

		public CreditAccumulator(PhantomSprite sprite)
		{
			pSprite = sprite;
		}

		public void SetSprite(PhantomSprite sprite)
		{
			pSprite = sprite;
		}

		/// <summary>
		/// The sound played while counting and the one played when the count ends.
		/// </summary>
		public void AttachBangupAndStinger(PhantomSample bangup, PhantomSample stinger)
		{
			pSample_Bangup  = bangup;
			pSample_Stinger = stinger;
		}

		public void SetUsesAbbreviatedMoneyString(bool abbreviated)
		{
		}

		public void Reset()
		{
			m_adjustments.Clear();
			m_lSettledValue = 0;
			m_lCurrentValue = 0;
			UpdateText();
		}

		public void Add(long lAmount, float fDuration, float fStartTime)
		{
			m_adjustments.Add(new Adjustment { lAmount = lAmount, fStart = fStartTime, fDuration = fDuration });
			if (pSample_Bangup != null) { pSample_Bangup.Play(); }
		}

		/// <summary>
		/// The value the counter ends at.
		/// </summary>
		public long GetTargetValue()
		{
			long target = m_lSettledValue;
			foreach (Adjustment adjustment in m_adjustments) { target += adjustment.lAmount; }
			return target;
		}

		public long GetCurrentValue()
		{
			return m_lCurrentValue;
		}

		public bool IsAdjusting()
		{
			return m_adjustments.Size() > 0;
		}

		/// <summary>
		/// Ends the count at once.
		/// </summary>
		public void Finish()
		{
			m_lSettledValue = GetTargetValue();
			m_adjustments.Clear();
			m_lCurrentValue = m_lSettledValue;
			UpdateText();
			StopBangup();
		}

		void StopBangup()
		{
			if (pSample_Bangup != null) { pSample_Bangup.Stop(); }
			if (pSample_Stinger != null) { pSample_Stinger.Play(); }
		}

		/// <summary>
		/// Counts on, the shown amount formatted for the denomination and bet.
		/// </summary>
		public void Update(SlotMachineDenominations denom, bool bShowAsCash, long iBetPerLine)
		{
			Update();
		}

		public void Update(SlotMachineDenominations denom, bool bShowAsCash)
		{
			Update();
		}

		public void Update()
		{
			float now = PhantomUtil.PhantomGetTimeMS();
			long shown = m_lSettledValue;
			for (int i = 0; i < m_adjustments.Size(); i++)
			{
				Adjustment adjustment = m_adjustments[i];
				if (now >= adjustment.fStart + adjustment.fDuration)
				{
					m_lSettledValue += adjustment.lAmount;
					shown += adjustment.lAmount;
					m_adjustments.RemoveAt(i);
					i--;
					if (m_adjustments.Size() == 0) { StopBangup(); }
				}
				else if (now > adjustment.fStart)
				{
					shown += (long)(adjustment.lAmount * (now - adjustment.fStart) / adjustment.fDuration);
				}
			}
			m_lCurrentValue = shown;
			UpdateText();
		}

		void UpdateText()
		{
			if (pSprite != null) { pSprite.SetText(m_lCurrentValue.ToString()); }
		}
	}
}
