namespace RENNOTIA.Foundation.Slot
{
	using Newtonsoft.Json.Linq;

	/// <summary>
	/// A payline document (JSON): "Paylines", one shape per payline giving, for each reel, the
	/// visible row (from 0 at the top) the line crosses. GetPaylineShapes gives them as window rows,
	/// as the reel sets take them (from 1 at the top visible row). The colours are blank placeholders.
	/// </summary>
	public class PaylineConfigData
	{
		readonly int[][] m_paylines;
		readonly JObject m_document;

		public PaylineConfigData(string text)
		{
			m_document = JObject.Parse(text);
			m_paylines = System.Array.ConvertAll(m_document["Paylines"].ToObject<int[][]>(), line => System.Array.ConvertAll(line, row => row + 1));
		}

		/// <summary>
		/// "PayWindowSize": the rows of each reel that the pays read.
		/// </summary>
		public int[] GetPayWindowSize()
		{
			return m_document["PayWindowSize"].ToObject<int[]>();
		}

		/// <summary>
		/// "PayWindowOffset": for each reel, the strip entry of its top window row, counted from its stop.
		/// </summary>
		public int[] GetPayWindowOffset()
		{
			return m_document["PayWindowOffset"].ToObject<int[]>();
		}

		public int[][] GetPaylineShapes()
		{
			return m_paylines;
		}

		public PhantomColor[] GetPaylineColors()
		{
			return new PhantomColor[m_paylines.Length];
		}
	}
}
