namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A set of reels played together: their stops drawn through the math model, the reels landing
	/// one after the other, and the evaluation of the payline shapes and scatters into winning lines.
	/// </summary>
	public class HydraReelSet
	{
		public delegate void DelegateHandleReelLandedEvent(int reelSetID, int reelID);
		public delegate int DelegateGetMultiplierForPayout();

		/// <summary>
		/// Milliseconds between two reels landing when no game handler chains them.
		/// </summary>
		const float DEFAULT_REEL_STOP_DELAY = 150f;

		protected PhantomArrayList<HydraSlotReel> pListReels = new PhantomArrayList<HydraSlotReel>();
		protected PhantomArrayList<WinningLineInfo> pListWinningLines = new PhantomArrayList<WinningLineInfo>();
		protected bool bIsActive;
		protected bool bIsVisible;
		protected bool bDoBroadcastLineInfo;
		protected int  iReelSetID;
		protected long iBetPerLine;
		protected long iPaylinesBetCount;
		protected int[][] iPaylineShapes = new int[0][];
		protected PhantomColor[] paylineColors;
		protected HydraPaylineRenderer pPaylineRenderer;
		protected bool bUseConstantPaylineCycleRate;
		protected int[][] iCheatedReels;
		protected bool bCheatNextSpin;
		protected bool bSkillStopping;
		protected DelegateHandleReelLandedEvent delegateHandleReelLanded;
		protected DelegateGetMultiplierForPayout delegateGetMultiplierForPayout;

		public HydraReelSet()
		{
		}

		public virtual HydraSlotReel GetReel(int iReelID)
		{
			return pListReels[iReelID];
		}

		public void Add(HydraSlotReel reel)
		{
			pListReels.Add(reel);
		}

		/// <summary>
		/// Puts every reel at a random stop, so the window shows symbols before the first spin.
		/// </summary>
		public void Init()
		{
			RandomizeReels();
		}

		public void RandomizeReels()
		{
			foreach (HydraSlotReel reel in pListReels)
			{
				reel.RandomizePosition();
			}
		}

		public void SetIsActive(bool active)
		{
			bIsActive = active;
		}

		public bool IsActive()
		{
			return bIsActive;
		}

		public void SetIsVisible(bool visible)
		{
			bIsVisible = visible;
		}

		/// <summary>
		/// Whether the set broadcasts the information of its winning lines.
		/// </summary>
		public void SetDoBroadcastLineInfo(bool broadcast)
		{
			bDoBroadcastLineInfo = broadcast;
		}

		public bool DoBroadcastLineInfo()
		{
			return bDoBroadcastLineInfo;
		}

		public void SetReelSetID(int id)
		{
			iReelSetID = id;
		}

		public int GetReelSetID()
		{
			return iReelSetID;
		}

		public void SetBetPerLine(long betPerLine)
		{
			iBetPerLine = betPerLine;
		}

		public void SetPaylinesBetCount(long count)
		{
			iPaylinesBetCount = count;
		}

		public void SetUseConstantPaylineCycleRate(bool constant)
		{
			bUseConstantPaylineCycleRate = constant;
		}

		public void AttachHandleReelLandedEventDelegate(DelegateHandleReelLandedEvent handler)
		{
			delegateHandleReelLanded = handler;
		}

		public void AttachGetMultiplierForPayoutDelegate(DelegateGetMultiplierForPayout handler)
		{
			delegateGetMultiplierForPayout = handler;
		}

		public void AttachPaylineRenderer(HydraPaylineRenderer renderer)
		{
			pPaylineRenderer = renderer;
		}

		public void AttachPaylineShapes(int[][] shapes)
		{
			iPaylineShapes = shapes;
		}

		public void AttachPaylineColors(PhantomColor[] colors)
		{
			paylineColors = colors;
		}

		public int GetNumberOfReels()
		{
			return pListReels.Size();
		}

		public int GetNumberOfVisibleRowsForReel(int iReel)
		{
			return pListReels[iReel].GetNumberOfVisibleRows();
		}

		/// <summary>
		/// The symbol in the reel's window row (0 is the extra one above the visible rows).
		/// </summary>
		public HydraSymbol GetHydraSymbolImage(int iReel, int iRow)
		{
			return pListReels[iReel].GetSymbol(iRow);
		}

		public void SetSymbolType(int iReel, int iRow, int iSymbolIndex)
		{
			pListReels[iReel].SetSymbolType(iRow, iSymbolIndex);
		}

		public PhantomPoint GetSymbolMidPosition(int iReel, int iRow)
		{
			return pListReels[iReel].GetSymbol(iRow).GetMidPosition();
		}

		public void SetReelProbs(int[][] reelProbs)
		{
			for (int i = 0; i < pListReels.Size() && i < reelProbs.Length; i++)
			{
				pListReels[i].SetReelProbs(reelProbs[i]);
			}
		}

		/// <summary>
		/// Keeps one stop per reel (stops[reel][0]) for the next spin.
		/// </summary>
		public void CheatAllReels(int[][] stops)
		{
			iCheatedReels = stops;
		}

		public void SetReelsToCheat()
		{
			bCheatNextSpin = iCheatedReels != null;
		}

		/// <summary>
		/// Starts every reel spinning toward its stop: the cheated one if set, else the math model's.
		/// </summary>
		public void SpinReels(PhantomMathModel mathModel)
		{
			bSkillStopping = false;
			for (int i = 0; i < pListReels.Size(); i++)
			{
				int stop = bCheatNextSpin ? iCheatedReels[i][0] : mathModel.GetNextReelStop(iReelSetID, i);
				pListReels[i].Spin(stop);
			}
			bCheatNextSpin = false;
		}

		/// <summary>
		/// The reel lands after the delay (ms); at once while skill stopping.
		/// </summary>
		public void StopReel(int iReel, float fDelay)
		{
			pListReels[iReel].StopAt(PhantomUtil.PhantomGetTimeMS() + (bSkillStopping ? 0f : fDelay));
		}

		/// <summary>
		/// Lands every spinning reel now.
		/// </summary>
		public void DoSkillStop()
		{
			bSkillStopping = true;
			foreach (HydraSlotReel reel in pListReels)
			{
				reel.StopAt(PhantomUtil.PhantomGetTimeMS());
			}
		}

		public bool IsSpinning()
		{
			foreach (HydraSlotReel reel in pListReels)
			{
				if (reel.IsSpinning()) { return true; }
			}
			return false;
		}

		/// <summary>
		/// Lands the reels whose time has come and tells the game of each; without a game handler the
		/// next reel is stopped after the default delay.
		/// </summary>
		public void Update()
		{
			float now = PhantomUtil.PhantomGetTimeMS();
			for (int i = 0; i < pListReels.Size(); i++)
			{
				if (!pListReels[i].Update(now)) { continue; }
				if (delegateHandleReelLanded != null)
				{
					delegateHandleReelLanded(iReelSetID, i);
				}
				else if (i + 1 < pListReels.Size())
				{
					StopReel(i + 1, DEFAULT_REEL_STOP_DELAY);
				}
			}
		}

		public void AddWinningLine(WinningLineInfo line)
		{
			pListWinningLines.Add(line);
		}

		public PhantomArrayList<WinningLineInfo> GetCurrentWinningLines()
		{
			return pListWinningLines;
		}

		public void ClearWinningLines()
		{
			pListWinningLines = new PhantomArrayList<WinningLineInfo>();
		}

		/// <summary>
		/// The wins the reels show now, without keeping them: one per paying payline bet and one per
		/// paying scatter symbol.
		/// </summary>
		public PhantomArrayList<WinningLineInfo> GetDummyPaylines(long totalBet, long betPerLine, bool bDoingFreeSpins)
		{
			var lines = new PhantomArrayList<WinningLineInfo>();
			int multiplier = delegateGetMultiplierForPayout != null ? delegateGetMultiplierForPayout() : 1;
			for (int i = 0; i < iPaylinesBetCount && i < iPaylineShapes.Length; i++)
			{
				WinningLineInfo line = EvaluatePayline(i, betPerLine, multiplier);
				if (line != null) { lines.Add(line); }
			}
			SetScatterPayout(lines, totalBet);
			return lines;
		}

		/// <summary>
		/// Evaluates the reels and keeps their wins; returns the credits they pay.
		/// </summary>
		public long EvaluateWinningLines(long totalBet, long betPerLine, bool bDoingFreeSpins)
		{
			long won = 0;
			foreach (WinningLineInfo line in GetDummyPaylines(totalBet, betPerLine, bDoingFreeSpins))
			{
				AddWinningLine(line);
				won += line.creditsWon;
			}
			return won;
		}

		/// <summary>
		/// Counts the line's symbols from the first reel while they match the first symbol that is not
		/// wild (wilds stand in for it; scatter and bonus symbols end the line). A run of wilds alone
		/// pays as wilds when the wild pays on its own and that pays more.
		/// </summary>
		protected WinningLineInfo EvaluatePayline(int iPayline, long betPerLine, int multiplier)
		{
			int[] shape = iPaylineShapes[iPayline];
			var symbols = new PhantomArrayList<HydraSymbol>();
			HydraSymbol first = null;
			HydraSymbol wild  = null;
			int wildCount = 0;
			for (int reel = 0; reel < pListReels.Size() && reel < shape.Length; reel++)
			{
				HydraSymbol symbol = GetHydraSymbolImage(reel, shape[reel] + 1);
				if (symbol.IsScatterSymbol() || symbol.IsBonusSymbol()) { break; }
				if (symbol.SymbolIsWild())
				{
					if (first == null) { wildCount++; wild = symbol; }
				}
				else if (first == null)
				{
					first = symbol;
				}
				else if (symbol.GetIndex() != first.GetIndex())
				{
					break;
				}
				symbols.Add(symbol);
			}
			long pay = first != null ? first.GetSymbolPay(symbols.Size()) : 0;
			int count = symbols.Size();
			HydraSymbol winner = first;
			if (wild != null && wild.WildPaysOnItsOwn() && wild.GetSymbolPay(wildCount) > pay)
			{
				pay    = wild.GetSymbolPay(wildCount);
				count  = wildCount;
				winner = wild;
			}
			if (pay <= 0) { return null; }
			var line = new WinningLineInfo();
			line.winningLineType    = WinningLineTypes.NORMAL_PAYLINE;
			line.paylineIndex       = iPayline;
			line.iReelSet           = iReelSetID;
			line.winningSymbolCount = count;
			line.multiplier         = multiplier;
			line.creditsWon         = pay * betPerLine * multiplier;
			line.SetWinningHydraSymbol(winner);
			symbols.RemoveRange(count, symbols.Size() - count);
			line.SetSymbolsInPayline(symbols);
			for (int reel = 0; reel < count; reel++)
			{
				line.AddSymbolOfInterest(reel, shape[reel] + 1);
			}
			return line;
		}

		/// <summary>
		/// Adds a win for each scatter symbol whose count in the visible rows pays, in total bets.
		/// </summary>
		protected void SetScatterPayout(PhantomArrayList<WinningLineInfo> lines, long totalBet)
		{
			var found = new System.Collections.Generic.Dictionary<int, WinningLineInfo>();
			for (int reel = 0; reel < pListReels.Size(); reel++)
			{
				for (int row = 1; row <= GetNumberOfVisibleRowsForReel(reel); row++)
				{
					HydraSymbol symbol = GetHydraSymbolImage(reel, row);
					if (!symbol.IsScatterSymbol()) { continue; }
					WinningLineInfo line;
					if (!found.TryGetValue(symbol.GetIndex(), out line))
					{
						line = new WinningLineInfo();
						line.winningLineType = WinningLineTypes.SCATTER;
						line.iReelSet        = iReelSetID;
						line.SetWinningHydraSymbol(symbol);
						found[symbol.GetIndex()] = line;
					}
					line.GetSymbolsInPayline().Add(symbol);
					line.AddSymbolOfInterest(reel, row);
					line.winningSymbolCount++;
				}
			}
			foreach (WinningLineInfo line in found.Values)
			{
				line.creditsWon = line.GetWinningHydraSymbol().GetSymbolPay(line.winningSymbolCount) * totalBet;
				if (line.creditsWon > 0) { lines.Add(line); }
			}
		}
	}
}
