namespace RENNOTIA.Foundation.Slot
{
	using System.Collections.Generic;

	/// <summary>
	/// A math model whose tables are named by key: reel strips (one key per reel set), weight tables
	/// and value tables. Strip entries below 0 are clump symbols, replaced before each spin.
	/// </summary>
	public class HydraPhantomMathModel : PhantomMathModel
	{
		protected PhantomArrayList<string> sReelProbKeys = new PhantomArrayList<string>();
		protected PhantomArrayList<string> sWeightKeys   = new PhantomArrayList<string>();
		protected PhantomArrayList<string> sValueKeys    = new PhantomArrayList<string>();

		protected int[][][] iBaseReelProbs = new int[0][][];
		readonly Dictionary<string, PhantomWeightTable>    m_weightTables = new Dictionary<string, PhantomWeightTable>();
		readonly Dictionary<string, PhantomArrayList<int>> m_valueTables  = new Dictionary<string, PhantomArrayList<int>>();

		public override void InitMathVars()
		{
			base.InitMathVars();
			iBaseReelProbs = new int[sReelProbKeys.Size()][][];
			for (int i = 0; i < sReelProbKeys.Size(); i++)
			{
				iBaseReelProbs[i] = mathLoader.GetReelProbs(sReelProbKeys.At(i));
			}
			foreach (string key in sWeightKeys)
			{
				m_weightTables[key] = mathLoader.GetWeightTable(key);
			}
			foreach (string key in sValueKeys)
			{
				m_valueTables[key] = mathLoader.GetValueTable(key);
			}
			iReelProbs = SetHydraClumpSymbols(false);
		}

		public override void ResetReelProbs(bool bDoingFreeSpins)
		{
			iReelProbs = SetHydraClumpSymbols(bDoingFreeSpins);
		}

		public PhantomWeightTable GetWeightTable(string key)
		{
			return m_weightTables[key];
		}

		public PhantomArrayList<int> GetArrayList(string key)
		{
			return m_valueTables[key];
		}

		/// <summary>
		/// A copy of the strips with each clump entry (below 0) replaced by its symbol for this spin.
		/// </summary>
		protected virtual int[][][] SetHydraClumpSymbols(bool bDoingFreeSpins)
		{
			var probs = new int[iBaseReelProbs.Length][][];
			for (int set = 0; set < probs.Length; set++)
			{
				probs[set] = new int[iBaseReelProbs[set].Length][];
				for (int reel = 0; reel < probs[set].Length; reel++)
				{
					int[] strip = (int[])iBaseReelProbs[set][reel].Clone();
					for (int stop = 0; stop < strip.Length; stop++)
					{
						if (strip[stop] < 0) { strip[stop] = GetHydraClumpSymbol(strip[stop], set, reel); }
					}
					probs[set][reel] = strip;
				}
			}
			return probs;
		}

		protected virtual int GetHydraClumpSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			return iClumpIndex;
		}
	}
}
