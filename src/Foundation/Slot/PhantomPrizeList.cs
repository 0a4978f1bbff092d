namespace RENNOTIA.Foundation.Slot
{
	using UnityEngine;

	/// <summary>
	/// The prizes of a bonus, in the order they are revealed.
	/// </summary>
	public class PhantomPrizeList<T>
	{
		PhantomArrayList<T> m_prizes = new PhantomArrayList<T>();

		public void Add(T prize)
		{
			m_prizes.Add(prize);
		}

		/// <summary>
		/// Puts the prizes in a random order.
		/// </summary>
		public void Shuffle()
		{
			for (int i = m_prizes.Size() - 1; i > 0; i--)
			{
				int j = Random.Range(0, i + 1);
				T swap = m_prizes[i];
				m_prizes[i] = m_prizes[j];
				m_prizes[j] = swap;
			}
		}
	}
}
