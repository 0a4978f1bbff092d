namespace RENNOTIA.Foundation.Slot
{
	using System.Collections.Generic;
	using RENNOTIA.Foundation.Slot.Hydra.Util;
	using RENNOTIA.Lab.Slot.Hydra.FGM;

	/// <summary>
	/// A math model whose tables are named by key: reel strips (one key per reel set), weight tables
	/// and value tables. Strip entries below 0 are clump symbols, replaced before each spin.
	/// </summary>
	public class HydraPhantomMathModel : PhantomMathModel
	{
		protected PhantomArrayList<string> sReelProbKeys = new PhantomArrayList<string>();
		protected PhantomArrayList<string> sWeightKeys   = new PhantomArrayList<string>();
		protected PhantomArrayList<string> sValueKeys    = new PhantomArrayList<string>();
		/// <summary>
		/// The value tables of the free spins; the first gives the free spins per count of bonus symbols.
		/// </summary>
		protected PhantomArrayList<string> sFSKeys       = new PhantomArrayList<string>();

		/// <summary>
		/// Whether the model evaluates its spins itself: each spin runs resultGenerator, a chain of
		/// frame generators (stops and pay windows, pays, bonus triggers), over the active reel sets;
		/// the stops are drawn by weight (wriReelWeights, from the weight tables "key_reel" of each
		/// strip key, reels from 1), and the value tables "Wilds" and "Scatters" name those symbols.
		/// </summary>
		protected bool bEvaluatePayoutsInMathModel;
		protected List<FrameGenrator> resultGenerator = new List<FrameGenrator>();
		protected FrameSequence fsFrameSequence = new FrameSequence();
		protected int[] iActiveSets = { 0 };
		/// <summary>
		/// The payline configuration of each reel set, in the order of the sets.
		/// </summary>
		protected List<PaylineConfigData> _pcd = new List<PaylineConfigData>();
		protected Dictionary<string, WeightedReelInfo> wriReelWeights = new Dictionary<string, WeightedReelInfo>();
		/// <summary>
		/// The stops the next spin lands on, [set][reel][0], when bSpinIsCheated.
		/// </summary>
		protected int[][][] iCheatedReels;
		protected bool bSpinIsCheated;
		readonly List<int> m_wilds    = new List<int>();
		readonly List<int> m_scatters = new List<int>();

		protected int[][][] iBaseReelProbs = new int[0][][];
		readonly Dictionary<string, PhantomWeightTable>    m_weightTables = new Dictionary<string, PhantomWeightTable>();
		readonly Dictionary<string, PhantomArrayList<int>> m_valueTables  = new Dictionary<string, PhantomArrayList<int>>();

		public override void InitMathVars()
		{
			base.InitMathVars();
			foreach (string key in sWeightKeys)
			{
				m_weightTables[key] = mathLoader.GetWeightTable(key);
			}
			foreach (string key in sValueKeys)
			{
				m_valueTables[key] = mathLoader.GetValueTable(key);
			}
			foreach (string key in sFSKeys)
			{
				m_valueTables[key] = mathLoader.GetValueTable(key);
			}
			if (sFSKeys.Size() > 0) { nFreeSpins = GetArrayList(sFSKeys.At(0)).ToArray(); }
			if (sFSKeys.Size() > 1) { nRetriggerFreeSpins = GetArrayList(sFSKeys.At(1)).ToArray(); }
			if (bEvaluatePayoutsInMathModel)
			{
				m_wilds.AddRange(mathLoader.GetValueTable("Wilds"));
				m_scatters.AddRange(mathLoader.GetValueTable("Scatters"));
			}
			CreateHydraReelProbs(sReelProbKeys);
			iBaseReelProbs = iReelProbs;
			if (bEvaluatePayoutsInMathModel) { InitCheatedReels(); }
			iReelProbs = SetHydraClumpSymbols(false);
		}

		/// <summary>
		/// Loads the strips of each key into iReelProbs ([set][reel][stop]) and, for a model that
		/// evaluates its spins, the weights of their stops.
		/// </summary>
		protected virtual void CreateHydraReelProbs(PhantomArrayList<string> sReelProbKeys)
		{
			iReelProbs = new int[sReelProbKeys.Size()][][];
			for (int i = 0; i < sReelProbKeys.Size(); i++)
			{
				iReelProbs[i] = mathLoader.GetReelProbs(sReelProbKeys.At(i));
				if (!bEvaluatePayoutsInMathModel) { continue; }
				var weights = new PhantomWeightTable[iReelProbs[i].Length];
				for (int reel = 0; reel < weights.Length; reel++)
				{
					weights[reel] = mathLoader.GetWeightTable(sReelProbKeys.At(i) + "_" + (reel + 1));
				}
				wriReelWeights[sReelProbKeys.At(i)] = new WeightedReelInfo(0, weights);
			}
		}

		public override int GetNumberOfInitialFreeSpins(int iNumBonusSymbols)
		{
			return GetArrayList(sFSKeys.At(0)).At(iNumBonusSymbols);
		}

		/// <summary>
		/// The clump symbols are drawn again for the coming spin.
		/// </summary>
		protected void SetReelProbs(bool bDoingFreeSpins)
		{
			iReelProbs = SetHydraClumpSymbols(bDoingFreeSpins);
		}

		public void AddPaylineConfig(PaylineConfigData pcd)
		{
			_pcd.Add(pcd);
		}

		#region Frames

		/// <summary>
		/// A spin starts; a model sets its state for the spin here, before the spin's frames are built.
		/// </summary>
		public virtual void HandleSpinStarted(SlotEvent e)
		{
		}

		/// <summary>
		/// Builds the frames of the coming spin; the last one holds its pays.
		/// </summary>
		public List<Frame> BuildFrameSequenceForSpin(bool bDoingFreeSpins)
		{
			SetUpFrameSequenceForSpin(bDoingFreeSpins);
			return fsFrameSequence.lfFrameSequence;
		}

		/// <summary>
		/// Runs the generators one after the other, each on the frame the one before made.
		/// </summary>
		protected virtual void SetUpFrameSequenceForSpin(bool bDoingFreeSpins)
		{
			fsFrameSequence.lfFrameSequence.Clear();
			Frame frame = new Frame();
			foreach (FrameGenrator generator in resultGenerator)
			{
				frame = generator(frame);
				fsFrameSequence.lfFrameSequence.Add(frame);
			}
		}

		/// <summary>
		/// The spin result of the set in the last spin's frames.
		/// </summary>
		public SpinResult GetSpinResultForSet(int iReelSetId)
		{
			SpinResult found = null;
			foreach (Frame frame in fsFrameSequence.lfFrameSequence)
			{
				foreach (IResult result in frame.fFrame)
				{
					SpinResult spin = result as SpinResult;
					if (spin != null && spin.iReelSetId == iReelSetId) { found = spin; }
				}
			}
			return found;
		}

		/// <summary>
		/// The pays of the set in the last spin's frames.
		/// </summary>
		public List<HydraPhantomPay> GetPaysForSet(int iReelSetId)
		{
			var pays = new List<HydraPhantomPay>();
			foreach (Frame frame in fsFrameSequence.lfFrameSequence)
			{
				foreach (IResult result in frame.fFrame)
				{
					ReelSetPayResult set = result as ReelSetPayResult;
					if (set != null && set.iReelSetId == iReelSetId) { pays.AddRange(set.GetPatternPay()); }
				}
			}
			return pays;
		}

		public PaylineConfigData GetPaylineConfig(int iReelSetId)
		{
			return _pcd[iReelSetId];
		}

		/// <summary>
		/// A spin result for each active set: its stops (the cheated ones once, when set) and the
		/// window they show.
		/// </summary>
		public virtual Frame SpinGenerator(Frame lFrameIn)
		{
			Frame frame = new Frame();
			foreach (int set in iActiveSets)
			{
				int[] stops = bSpinIsCheated ? GetCheatedReelStops(set) : new int[iReelProbs[set].Length];
				if (!bSpinIsCheated)
				{
					WeightedReelInfo weights = wriReelWeights[sReelProbKeys.At(set)];
					for (int reel = 0; reel < stops.Length; reel++)
					{
						stops[reel] = (weights.pwtWeights[reel].GetRandomID() + weights.iOffset) % iReelProbs[set][reel].Length;
					}
				}
				SpinResult spin = new SpinResult(set, stops);
				spin.pwPayWindow = new PayWindow(_pcd[set].GetPayWindowSize(), set);
				SetSymbolsInPayWindow(spin.pwPayWindow, set, stops);
				frame.Add(spin);
			}
			bSpinIsCheated = false;
			return frame;
		}

		/// <summary>
		/// The window of each reel from its stop and the reel's window offset:
		/// iWindow[reel][row] = strip[stop + offset + row].
		/// </summary>
		protected virtual void SetSymbolsInPayWindow(PayWindow pPayWindow, int iReelSetID, int[] iReelStops)
		{
			for (int reel = 0; reel < pPayWindow.iWindow.Length; reel++)
			{
				int[] strip = iReelProbs[iReelSetID][reel];
				for (int row = 0; row < pPayWindow.iWindow[reel].Length; row++)
				{
					int stop = (iReelStops[reel] + _pcd[iReelSetID].GetPayWindowOffset()[reel] + row) % strip.Length;
					pPayWindow.iWindow[reel][row] = strip[(stop + strip.Length) % strip.Length];
				}
			}
		}

		/// <summary>
		/// The line and scatter pays of each active set's spin result.
		/// </summary>
		public virtual Frame PayGenerator(Frame lFrameIn)
		{
			Frame frame = new Frame();
			foreach (int set in iActiveSets)
			{
				ReelSetPayResult pays = new ReelSetPayResult(set);
				pays.AttatchPatternPayDelegate(EvaluateLinePays);
				pays.AttatchPatternPayDelegate(EvaluateScatterPays);
				pays.SetupResult(lFrameIn);
				frame.Add(pays);
			}
			return frame;
		}

		/// <summary>
		/// Each payline of the set pays its symbols counted from the first reel while they match
		/// the first one that is not wild (wilds stand in; a scatter ends the line); a run of wilds
		/// alone pays as wilds when that pays more. Pays are in bets per line.
		/// </summary>
		public virtual List<HydraPhantomPay> EvaluateLinePays(PayWindow pPayWindow)
		{
			var pays = new List<HydraPhantomPay>();
			int[][] shapes = _pcd[pPayWindow.iReelSetId].GetPaylineShapes();
			for (int line = 0; line < shapes.Length; line++)
			{
				var positions = new List<SymbolPayPosition>();
				int first = -1;
				int wild = -1;
				int wildCount = 0;
				for (int reel = 0; reel < pPayWindow.iWindow.Length && reel < shapes[line].Length; reel++)
				{
					int symbol = pPayWindow.iWindow[reel][shapes[line][reel] - 1];
					if (m_scatters.Contains(symbol)) { break; }
					if (m_wilds.Contains(symbol))
					{
						if (first < 0) { wildCount++; wild = symbol; }
					}
					else if (first < 0)
					{
						first = symbol;
					}
					else if (symbol != first)
					{
						break;
					}
					positions.Add(new SymbolPayPosition(reel, shapes[line][reel] - 1, symbol));
				}
				long pay = first >= 0 ? GetHydraSymbolPay(first, positions.Count - 1) : 0;
				int count = positions.Count;
				if (wild >= 0 && GetHydraSymbolPay(wild, wildCount - 1) > pay)
				{
					pay   = GetHydraSymbolPay(wild, wildCount - 1);
					count = wildCount;
				}
				if (pay <= 0) { continue; }
				HydraPhantomPay hpp = new HydraPhantomPay();
				hpp.pay     = pay;
				hpp.payline = line;
				hpp.lsppPayPositions = positions.GetRange(0, count);
				pays.Add(hpp);
			}
			return pays;
		}

		/// <summary>
		/// A pay for each scatter symbol, from its count anywhere in the window (zero when the
		/// count does not pay), in bets per line.
		/// </summary>
		public virtual List<HydraPhantomPay> EvaluateScatterPays(PayWindow pPayWindow)
		{
			var pays = new List<HydraPhantomPay>();
			foreach (int scatter in m_scatters)
			{
				HydraPhantomPay hpp = new HydraPhantomPay();
				for (int reel = 0; reel < pPayWindow.iWindow.Length; reel++)
				{
					for (int row = 0; row < pPayWindow.iWindow[reel].Length; row++)
					{
						if (pPayWindow.iWindow[reel][row] == scatter) { hpp.lsppPayPositions.Add(new SymbolPayPosition(reel, row, scatter)); }
					}
				}
				hpp.pay = GetHydraSymbolPay(scatter, hpp.lsppPayPositions.Count - 1);
				pays.Add(hpp);
			}
			return pays;
		}

		protected int GetHydraSymbolPay(int iSymbol, int iColumn)
		{
			int[] pays = GetHydraSymbolPays(iSymbol);
			return iColumn >= 0 && iColumn < pays.Length ? pays[iColumn] : 0;
		}

		#endregion

		#region Cheats

		protected virtual void InitCheatedReels()
		{
			iCheatedReels = new int[iReelProbs.Length][][];
		}

		/// <summary>
		/// The next spin of the set lands on the stops ([reel][0]).
		/// </summary>
		public virtual void SetCheatedReels(int iReelSetID, int[][] iCheatStops)
		{
			bSpinIsCheated = true;
			iCheatedReels[iReelSetID] = iCheatStops;
		}

		protected virtual int[] GetCheatedReelStops(int iReelSetID)
		{
			int[] stops = new int[iReelProbs[iReelSetID].Length];
			for (int reel = 0; reel < stops.Length; reel++)
			{
				stops[reel] = iCheatedReels[iReelSetID][reel][0];
			}
			return stops;
		}

		#endregion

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
		/// The value at the index of the value table of the key.
		/// </summary>
		public int GetArrayListValueAt(string key, int index)
		{
			return m_valueTables[key].At(index);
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
