namespace RENNOTIA.Foundation.Slot
{
	using System.Collections.Generic;

	/// <summary>
	/// A reel set whose reels may be stacked (HydraStackedSlotReel). When it evaluates its pays in
	/// the math model, a spin lands every reel on the stops of the set's spin result (each window
	/// row on its strip entry: stop plus the reel's pay-window offset) and its wins are the pays of
	/// that spin.
	/// </summary>
	public class HydraStackedReelsReelSet : HydraReelSet
	{
		public bool EvaluatePayoutsInMathModel;

		protected HydraPhantomMathModel pMathModel;
		protected bool[] bReelIsStacked = new bool[0];
		protected float fDelayBetweenStackedReels;
		protected bool  bInstaSpinsEnabled;
		protected List<HydraPhantomPay> pListPays = new List<HydraPhantomPay>();

		public void SetNumberOfReels(int iCount)
		{
			bReelIsStacked = new bool[iCount];
		}

		public void SetReelIsStacked(int iReel)
		{
			bReelIsStacked[iReel] = true;
		}

		public void SetDelayBetweenStackedReels(float fDelay)
		{
			fDelayBetweenStackedReels = fDelay;
		}

		public void SetShouldStopAnimationsWhenCyclingPaylines(bool bStop)
		{
		}

		public void SetMathModel(HydraPhantomMathModel mathModel)
		{
			pMathModel = mathModel;
		}

		/// <summary>
		/// With insta-spins the stacked reels tell only of their own landing, not of each row's.
		/// </summary>
		public void SetInstaSpinsEnabled(bool bEnabled)
		{
			bInstaSpinsEnabled = bEnabled;
		}

		public HydraPaylineRenderer GetPaylineRenderer()
		{
			return pPaylineRenderer;
		}

		public override void SpinAllReels(float firstReelSpinDuration, PhantomMathModel mathModel)
		{
			if (!EvaluatePayoutsInMathModel)
			{
				base.SpinAllReels(firstReelSpinDuration, mathModel);
				return;
			}
			bSkillStopping = false;
			SpinResult spin = pMathModel.GetSpinResultForSet(iReelSetID);
			int[][] probs   = pMathModel.GetReelProbsForSet(iReelSetID);
			int[] offsets   = pMathModel.GetPaylineConfig(iReelSetID).GetPayWindowOffset();
			for (int reel = 0; reel < pListReels.Size(); reel++)
			{
				if (!bReelIsStacked[reel])
				{
					pListReels[reel].SetReelProbs(probs[reel]);
					pListReels[reel].Spin(spin.iReelStops[reel] + offsets[reel]);
					continue;
				}
				HydraStackedSlotReel stacked = (HydraStackedSlotReel)pListReels[reel];
				int[] positions = new int[stacked.GetNumberOfVisibleRows()];
				for (int row = 0; row < positions.Length; row++)
				{
					int id = stacked.GetSubReel(row).GetSlotReelID();
					stacked.GetSubReel(row).SetReelProbs(probs[id]);
					positions[row] = spin.iReelStops[id] + offsets[reel];
				}
				stacked.SetRaiseAttachedReelEvents(!bInstaSpinsEnabled);
				stacked.SpinAttachedReels(positions, fDelayBetweenStackedReels);
			}
			pListPays = new List<HydraPhantomPay>(pMathModel.GetPaysForSet(iReelSetID));
			StopReel(0, firstReelSpinDuration);
		}

		/// <summary>
		/// In the math model: a win for each pay of the last spin, in credits (pays are in bets per
		/// line): a line win on a payline shape, a scatter win (payline -1), or a win of specific
		/// symbols.
		/// </summary>
		public override PhantomArrayList<WinningLineInfo> GetDummyPaylines(long totalBet, long betPerLine, bool bDoingFreeSpins)
		{
			if (!EvaluatePayoutsInMathModel) { return base.GetDummyPaylines(totalBet, betPerLine, bDoingFreeSpins); }
			var lines = new PhantomArrayList<WinningLineInfo>();
			foreach (HydraPhantomPay pay in pListPays)
			{
				var line = new WinningLineInfo();
				line.winningLineType = pay.payline < 0 ? WinningLineTypes.SCATTER
					: pay.payline < iPaylineShapes.Length ? WinningLineTypes.NORMAL_PAYLINE : WinningLineTypes.SPECIFIC_SYMBOLS;
				line.paylineIndex       = pay.payline;
				line.iReelSet           = iReelSetID;
				line.winningSymbolCount = pay.lsppPayPositions.Count;
				line.multiplier         = pay.multiplier * GetMultiplierForPayout();
				line.creditsWon         = pay.pay * betPerLine * line.multiplier;
				foreach (SymbolPayPosition position in pay.lsppPayPositions)
				{
					HydraSymbol symbol = GetHydraSymbolImage(position.iReel, position.iRow + 1);
					line.GetSymbolsInPayline().Add(symbol);
					line.AddSymbolOfInterest(position.iReel, position.iRow + 1);
					if (line.GetWinningHydraSymbol() == null || line.GetWinningHydraSymbol().SymbolIsWild()) { line.SetWinningHydraSymbol(symbol); }
				}
				lines.Add(line);
			}
			return lines;
		}
	}
}
