namespace RENNOTIA.Foundation.Slot
{
	using System.Collections.Generic;

	/// <summary>
	/// Draws the indices from iMin up to (not including) iMax in random order, each once, before
	/// any comes again.
	/// </summary>
	public class RandomWithoutRepeat
	{
		readonly int m_iMin;
		readonly int m_iMax;
		readonly List<int> m_left = new List<int>();

		public RandomWithoutRepeat(int iMin, int iMax)
		{
			m_iMin = iMin;
			m_iMax = iMax;
		}

		public int GetNextIndex()
		{
			if (m_left.Count == 0)
			{
				for (int i = m_iMin; i < m_iMax; i++) { m_left.Add(i); }
				if (m_left.Count == 0) { return m_iMin; }
			}
			int pick = UnityEngine.Random.Range(0, m_left.Count);
			int index = m_left[pick];
			m_left.RemoveAt(pick);
			return index;
		}
	}
}
