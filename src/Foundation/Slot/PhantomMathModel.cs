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

		public void SetMathLoader(MathLoader loader)
		{
			mathLoader = loader;
		}

		public virtual void InitMathVars()
		{
			iSymbolPays = mathLoader.GetSymbolPays();
		}

		/// <summary>
		/// The reel strips to spin with, rebuilt for the coming spin.
		/// </summary>
		public virtual void ResetReelProbs(bool bDoingFreeSpins)
		{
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
		/// The pay of the symbol for each count of it, in bets; index 0 is unused.
		/// </summary>
		public int[] GetHydraSymbolPays(int iSymbolIndex)
		{
			return iSymbolIndex < iSymbolPays.Length ? iSymbolPays[iSymbolIndex] : new int[0];
		}
	}
}
