namespace RENNOTIA.Foundation.Slot
{
	using UnityEngine;

	/// <summary>
	/// The prizes of a pick'em, dealt one after the other by GetNext in their (shuffled) order.
	/// </summary>
	public class PhantomPickemPrizeList
	{
		PhantomArrayList<PhantomPickemPrize> m_prizes = new PhantomArrayList<PhantomPickemPrize>();
		int m_iNext;

		public void Add(PhantomPickemPrize prize)
		{
			m_prizes.Add(prize);
		}

		public void AddPrize(long iValue, int iType)
		{
			Add(new PhantomPickemPrize(iValue, iType));
		}

		public void Clear()
		{
			m_prizes.Clear();
			m_iNext = 0;
		}

		/// <summary>
		/// Puts the prizes in a random order and deals from the first again.
		/// </summary>
		public void Shuffle()
		{
			for (int i = m_prizes.Size() - 1; i > 0; i--)
			{
				int j = Random.Range(0, i + 1);
				PhantomPickemPrize swap = m_prizes[i];
				m_prizes[i] = m_prizes[j];
				m_prizes[j] = swap;
			}
			m_iNext = 0;
		}

		/// <summary>
		/// The next prize dealt (null when all are dealt).
		/// </summary>
		public PhantomPickemPrize GetNext()
		{
			return m_iNext < m_prizes.Size() ? m_prizes[m_iNext++] : null;
		}

		/// <summary>
		/// Deals from the first prize again.
		/// </summary>
		public void Reset()
		{
			m_iNext = 0;
		}

		/// <summary>
		/// A copy with copies of the prizes, dealing from the first.
		/// </summary>
		public PhantomPickemPrizeList Clone()
		{
			var copy = new PhantomPickemPrizeList();
			foreach (PhantomPickemPrize prize in m_prizes)
			{
				copy.Add(prize.Clone());
			}
			return copy;
		}
	}
}
