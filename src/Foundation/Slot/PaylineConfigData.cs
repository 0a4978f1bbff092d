namespace RENNOTIA.Foundation.Slot
{
	using Newtonsoft.Json.Linq;

	/// <summary>
	/// A payline document (JSON): "Paylines", one shape per payline giving, for each reel, the
	/// visible row (from 0 at the top) the line crosses. The colours are blank placeholders.
	/// </summary>
	public class PaylineConfigData
	{
		readonly int[][] m_paylines;

		public PaylineConfigData(string text)
		{
			m_paylines = JObject.Parse(text)["Paylines"].ToObject<int[][]>();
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
