namespace RENNOTIA.Foundation.Slot
{
	using System.Collections.Generic;
	using System.Linq;
	using Newtonsoft.Json.Linq;

	/// <summary>
	/// Reads a game's math document (JSON): "ReelProbs" (per key, the reel strips as symbol indices),
	/// "WeightTables" (per key, [id, weight] pairs), "ValueTables" (per key, a list of values) and
	/// "Pays" (per symbol index, the pay for each count of symbols, index 0 unused).
	/// </summary>
	public class MathLoader
	{
		readonly JObject m_document;

		public MathLoader(string text)
		{
			m_document = JObject.Parse(text);
		}

		public int[][] GetReelProbs(string key)
		{
			return Section("ReelProbs", key).ToObject<int[][]>();
		}

		public PhantomWeightTable GetWeightTable(string key)
		{
			var table = new PhantomWeightTable();
			foreach (JArray pair in Section("WeightTables", key))
			{
				table.Add((int)pair[0], (long)pair[1]);
			}
			return table;
		}

		public PhantomArrayList<int> GetValueTable(string key)
		{
			var values = new PhantomArrayList<int>();
			values.AddRange(Section("ValueTables", key).ToObject<int[]>());
			return values;
		}

		/// <summary>
		/// The pays by column, as the math models hand them: the pay of a count at count minus 1.
		/// </summary>
		public int[][] GetSymbolPays()
		{
			return m_document["Pays"].ToObject<int[][]>().Select(row => row.Skip(1).ToArray()).ToArray();
		}

		JToken Section(string section, string key)
		{
			JToken token = m_document[section] == null ? null : m_document[section][key];
			if (token == null) { throw new KeyNotFoundException("The math document has no " + section + " " + key); }
			return token;
		}
	}
}
