namespace RENNOTIA.Foundation.Slot
{
	using System.Collections.Generic;

	/// <summary>
	/// A table of ids with weights; GetRandomID draws an id with the chance of its weight.
	/// </summary>
	public class PhantomWeightTable
	{
		readonly List<int>  m_ids     = new List<int>();
		readonly List<long> m_weights = new List<long>();
		long m_totalWeight;

		public void Add(int id, long weight)
		{
			m_ids.Add(id);
			m_weights.Add(weight);
			m_totalWeight += weight;
		}

		public void Remove(int id)
		{
			int index = m_ids.IndexOf(id);
			if (index < 0) { return; }
			m_totalWeight -= m_weights[index];
			m_ids.RemoveAt(index);
			m_weights.RemoveAt(index);
		}

		/// <summary>
		/// The weight of the id (0 if the table has no such id).
		/// </summary>
		public long GetWeightForUniqueID(int id)
		{
			int index = m_ids.IndexOf(id);
			return index < 0 ? 0 : m_weights[index];
		}

		public int GetNumberOfItems()
		{
			return m_ids.Count;
		}

		public int GetRandomID()
		{
			long pick = (long)(UnityEngine.Random.value * m_totalWeight);
			for (int i = 0; i < m_ids.Count; i++)
			{
				if (pick < m_weights[i]) { return m_ids[i]; }
				pick -= m_weights[i];
			}
			return m_ids[m_ids.Count - 1];
		}
	}
}
