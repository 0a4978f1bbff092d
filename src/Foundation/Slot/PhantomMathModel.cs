namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The math of a game: its reel strips per reel set ([set][reel][stop] = symbol index), the pays of
	/// its symbols and how a reel's stop is drawn; read from the game's math document.
	/// </summary>
	public class PhantomMathModel
	{
		protected MathLoader mathLoader;
		protected int[][][] iReelProbs = new int[0][][];
		protected int[][]   iSymbolPays = new int[0][];
		/// <summary>
		/// The strips as loaded, clump entries kept, for a model that needs them after the clumps are replaced.
		/// </summary>
		protected int[][][] iReelProbsCopy;
		/// <summary>
		/// The free spins awarded for each count of bonus symbols.
		/// </summary>
		protected int[] nFreeSpins = new int[0];
		/// <summary>
		/// The free spins a retrigger awards for each count of bonus symbols.
		/// </summary>
		protected int[] nRetriggerFreeSpins = new int[0];
		protected int   m_iNumberOfReels;

		public void SetMathLoader(MathLoader loader)
		{
			mathLoader = loader;
		}

		/// <summary>
		/// Reads the pays, the strips (base and free spins), then the weight and value tables.
		/// </summary>
		public virtual void InitMathVars()
		{
			iSymbolPays = mathLoader.GetSymbolPays();
			CreateReelProbs();
			CreateFreeSpinReelProbs();
			if (iReelProbs.Length > 0 && iReelProbs[0] != null) { m_iNumberOfReels = iReelProbs[0].Length; }
			InitWeightTables();
			InitValueTables();
		}

		protected virtual void CreateReelProbs()
		{
		}

		protected virtual void CreateFreeSpinReelProbs()
		{
		}

		public virtual void InitWeightTables()
		{
		}

		public virtual void InitValueTables()
		{
		}

		/// <summary>
		/// The reel strips to spin with, rebuilt for the coming spin.
		/// </summary>
		public virtual void ResetReelProbs(bool bDoingFreeSpins)
		{
			SetReelProbs(bDoingFreeSpins);
		}

		/// <summary>
		/// Sets the strips of the mode's reel set for the coming spin (a model with clump entries
		/// replaces them here).
		/// </summary>
		protected virtual void SetReelProbs(bool bDoingFreeSpins)
		{
		}

		/// <summary>
		/// The symbol a clump entry of the set's strips becomes for the coming spin; a model without
		/// clumps keeps the entry.
		/// </summary>
		protected virtual int GetClumpSymbol(int iClumpIndex, int iSetID)
		{
			return iClumpIndex;
		}

		/// <summary>
		/// Draws again what the set's clump becomes, and returns it; a model without clumps keeps it.
		/// </summary>
		public virtual int ChangeClumpSymbols(int iSetID, int iClumpIndex)
		{
			return iClumpIndex;
		}

		public int[][] GetReelProbsForSet(int iReelSetId)
		{
			return iReelProbs[iReelSetId];
		}

		public int GetNumberOfReelSets()
		{
			return iReelProbs.Length;
		}

		/// <summary>
		/// A stop drawn evenly over the reel's strip.
		/// </summary>
		public virtual int GetNextReelStop(int iReelSetId, int iReel)
		{
			return UnityEngine.Random.Range(0, iReelProbs[iReelSetId][iReel].Length);
		}

		/// <summary>
		/// The free spins the count of bonus symbols awards (nFreeSpins); a model without free-spin tables awards none.
		/// </summary>
		public virtual int GetNumberOfInitialFreeSpins(int iNumBonusSymbols)
		{
			return iNumBonusSymbols < nFreeSpins.Length ? nFreeSpins[iNumBonusSymbols] : 0;
		}

		/// <summary>
		/// The free spins a retrigger with the count of bonus symbols awards (nRetriggerFreeSpins).
		/// </summary>
		public virtual int GetNumberOfRetriggerFreeSpins(int iNumBonusSymbols)
		{
			return iNumBonusSymbols < nRetriggerFreeSpins.Length ? nRetriggerFreeSpins[iNumBonusSymbols] : 0;
		}

		/// <summary>
		/// The pay of the symbol for each count of it, in bets, by column: count minus 1.
		/// </summary>
		public int[] GetHydraSymbolPays(int iSymbolIndex)
		{
			return iSymbolIndex < iSymbolPays.Length ? iSymbolPays[iSymbolIndex] : new int[0];
		}
	}
}
