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
		public delegate void DelegateResortWinningLines(PhantomArrayList<WinningLineInfo> lines);

		/// <summary>
		/// Milliseconds between two reels landing when no game handler chains them.
		/// </summary>
		const float DEFAULT_REEL_STOP_DELAY = 150f;

		protected PhantomArrayList<HydraSlotReel> pListReels = new PhantomArrayList<HydraSlotReel>();
		protected PhantomArrayList<WinningLineInfo> pListWinningLines = new PhantomArrayList<WinningLineInfo>();
		protected bool bIsActive;
		protected bool bDoBroadcastLineInfo;
		protected int  iReelSetID;
		protected long iPaylinesBetCount;
		protected int[][] iPaylineShapes = new int[0][];
		protected HydraPaylineRenderer pPaylineRenderer;
		protected int[][] iCheatedReels;
		protected bool bCheatNextSpin;
		protected bool bSkillStopping;
		protected DelegateHandleReelLandedEvent delegateHandleReelLanded;
		protected DelegateGetMultiplierForPayout delegateGetMultiplierForPayout;
		protected DelegateResortWinningLines delegateResortWinningLines;
		/// <summary>
		/// The index of the winning line shown last, or -1.
		/// </summary>
		protected int  iCurrentWinningLine = -1;
		/// <summary>
		/// Scatter symbols counted as landed besides the ones in the window.
		/// </summary>
		protected int  nHiddenScatterSymbols;
		/// <summary>
		/// Set while the wins are evaluated only to work out the free spins' win offset.
		/// </summary>
		protected bool bCalculatingFreeSpinWinOffset;

		public HydraReelSet()
		{
		}

		public virtual HydraSlotReel GetReel(int iReelID)
		{
			return pListReels[iReelID];
		}

		public HydraSlotReel GetHydraSlotReel(int iReelID)
		{
			return GetReel(iReelID);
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

		public bool GetIsActive()
		{
			return bIsActive;
		}

		public void SetIsVisible(bool visible)
		{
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
		}

		public void SetPaylinesBetCount(long count)
		{
			iPaylinesBetCount = count;
		}

		/// <summary>
		/// The multiplier the first count symbols of a line give its pay (those of a line of wilds
		/// alone when bWildOnly): additive multipliers add up, the others multiply.
		/// </summary>
		protected int GetSymbolMultiplier(PhantomArrayList<HydraSymbol> symbols, int count, bool bWildOnly)
		{
			int sum = 0;
			int product = 1;
			for (int i = 0; i < count; i++)
			{
				int m = symbols.At(i).GetPaylineMultiplier(bWildOnly);
				if (m <= 1) { continue; }
				if (symbols.At(i).IsMultiplierBehaviorAdditive()) { sum += m; } else { product *= m; }
			}
			return (sum > 0 ? sum : 1) * product;
		}

		public void SetUseConstantPaylineCycleRate(bool constant)
		{
		}

		/// <summary>
		/// Whether a shown line's symbol animations stop when the next line is shown (the renderer
		/// stand-in animates none).
		/// </summary>
		public void SetShouldStopAnimationsWhenCyclingPaylines(bool bStop)
		{
		}

		/// <summary>
		/// The message shown while the set is in play.
		/// </summary>
		public void SetEncouragementMessage(string message)
		{
		}

		public void AttachHandleReelLandedEventDelegate(DelegateHandleReelLandedEvent handler)
		{
			delegateHandleReelLanded = handler;
		}

		public void AttachGetMultiplierForPayoutDelegate(DelegateGetMultiplierForPayout handler)
		{
			delegateGetMultiplierForPayout = handler;
		}

		/// <summary>
		/// The game puts the set's winning lines in the order they are shown, once they are evaluated.
		/// </summary>
		public void AttachResortWinningLinesDelegate(DelegateResortWinningLines handler)
		{
			delegateResortWinningLines = handler;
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
		}

		/// <summary>
		/// The window row (from 1 at the top visible row) the payline crosses on each reel.
		/// </summary>
		public int[] GetPaylineShape(int iPayline)
		{
			return iPaylineShapes[iPayline];
		}

		public int GetNumberOfReels()
		{
			return pListReels.Size();
		}

		/// <summary>
		/// The set is built with this many reels (they are added after).
		/// </summary>
		public void SetNumberOfReels(int iCount)
		{
			pListReels.Capacity = System.Math.Max(pListReels.Capacity, iCount);
		}

		/// <summary>
		/// The rect around the clip rects of all the reels.
		/// </summary>
		public PhantomRect GetClipRect()
		{
			if (pListReels.Size() == 0) { return new PhantomRect(); }
			PhantomRect first = pListReels[0].GetClipRect();
			float left = first.x, top = first.y, right = first.x + first.w, bottom = first.y + first.h;
			foreach (HydraSlotReel reel in pListReels)
			{
				PhantomRect r = reel.GetClipRect();
				left   = System.Math.Min(left, r.x);
				top    = System.Math.Min(top, r.y);
				right  = System.Math.Max(right, r.x + r.w);
				bottom = System.Math.Max(bottom, r.y + r.h);
			}
			return new PhantomRect(left, top, right - left, bottom - top);
		}

		/// <summary>
		/// The point every reel's symbols shrink toward.
		/// </summary>
		public void SetMinimumScalePositionForAllReels(PhantomPoint point)
		{
			foreach (HydraSlotReel reel in pListReels)
			{
				reel.SetMinimumScalePosition(point);
			}
		}

		public PhantomRect GetClipRectForReel(int iReel)
		{
			return pListReels[iReel].GetClipRect();
		}

		/// <summary>
		/// How many of the reel's visible rows show the symbol.
		/// </summary>
		public int GetNumberOfSymbolsOnReel(int iReel, int iSymbolIndex)
		{
			int count = 0;
			for (int row = 1; row <= GetNumberOfVisibleRowsForReel(iReel); row++)
			{
				if (GetSymbolImageIndex(iReel, row) == iSymbolIndex) { count++; }
			}
			return count;
		}

		/// <summary>
		/// The first visible row of the reel showing the symbol, or -1.
		/// </summary>
		public int GetSymbolRowOnReel(int iReel, int iSymbolIndex)
		{
			for (int row = 1; row <= GetNumberOfVisibleRowsForReel(iReel); row++)
			{
				if (GetSymbolImageIndex(iReel, row) == iSymbolIndex) { return row; }
			}
			return -1;
		}

		/// <summary>
		/// How many of the reels' rows show the symbol: the visible rows, or the whole window.
		/// </summary>
		public int GetTotalNumberOfSymbolsOnReels(int iSymbolIndex, bool bVisibleRowsOnly)
		{
			int count = 0;
			for (int reel = 0; reel < pListReels.Size(); reel++)
			{
				int first = bVisibleRowsOnly ? 1 : 0;
				int last  = bVisibleRowsOnly ? GetNumberOfVisibleRowsForReel(reel) : pListReels[reel].slotSymbols.Length - 1;
				for (int row = first; row <= last; row++)
				{
					if (GetSymbolImageIndex(reel, row) == iSymbolIndex) { count++; }
				}
			}
			return count;
		}

		/// <summary>
		/// The symbol index the reel's strip has at the window's row.
		/// </summary>
		public int GetSymbolImageIndexOffReelStrip(int iReel, int iRow)
		{
			return pListReels[iReel].GetSymbolIndexOffReelStrip(iRow);
		}

		/// <summary>
		/// The set shows no message text.
		/// </summary>
		public void DisableMessageText()
		{
		}

		/// <summary>
		/// The frame drawn around the reels.
		/// </summary>
		public void AttachReelFrameTexture(PhantomTexture texture)
		{
		}

		public int GetNumberOfVisibleRowsForReel(int iReel)
		{
			return pListReels[iReel].GetNumberOfVisibleRows();
		}

		/// <summary>
		/// The symbol in the reel's window row (0 is the extra one above the visible rows).
		/// </summary>
		public virtual HydraSymbol GetHydraSymbolImage(int iReel, int iRow)
		{
			return pListReels[iReel].GetSymbol(iRow);
		}

		public int GetSymbolImageIndex(int iReel, int iRow)
		{
			return GetHydraSymbolImage(iReel, iRow).GetIndex();
		}

		public void SetSymbolType(int iReel, int iRow, int iSymbolIndex)
		{
			pListReels[iReel].SetSymbolType(iRow, iSymbolIndex);
		}

		/// <summary>
		/// Where the reel's row rests (the reel's offset while it spins not added), for any row.
		/// </summary>
		public PhantomPoint GetSymbolMidPosition(int iReel, int iRow)
		{
			return pListReels[iReel].GetSymbolMidPosition(iRow);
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
		/// The stops kept for the next spin go to the math model that draws the spins of the set.
		/// </summary>
		public void PassCheatToMathModel(HydraPhantomMathModel mathModel)
		{
			if (!bCheatNextSpin) { return; }
			bCheatNextSpin = false;
			mathModel.SetCheatedReels(iReelSetID, iCheatedReels);
		}

		/// <summary>
		/// The next spin lands every reel where it is now.
		/// </summary>
		public void SetReelsToCheatCurrentReelPositions()
		{
			iCheatedReels = new int[pListReels.Size()][];
			for (int i = 0; i < iCheatedReels.Length; i++)
			{
				iCheatedReels[i] = new int[] { pListReels[i].GetReelStop() };
			}
			SetReelsToCheat();
		}

		/// <summary>
		/// Moves the reel by the number of stops (the reel cheat's drag) and keeps its new stop for
		/// the next spin.
		/// </summary>
		public void CheatShiftReel(int iReel, int iShifts, float fPointerY)
		{
			HydraSlotReel reel = pListReels[iReel];
			reel.SetReelPosition(reel.GetReelStop() + iShifts);
			CheatReel(iReel, reel.GetReelStop());
		}

		/// <summary>
		/// Keeps the stop of one reel for the next spin; the other reels keep their cheated stops,
		/// else their current ones.
		/// </summary>
		public void CheatReel(int iReel, int iStop)
		{
			if (iCheatedReels == null || iCheatedReels.Length != pListReels.Size())
			{
				iCheatedReels = new int[pListReels.Size()][];
				for (int i = 0; i < iCheatedReels.Length; i++)
				{
					iCheatedReels[i] = new int[] { pListReels[i].GetReelStop() };
				}
			}
			iCheatedReels[iReel] = new int[] { iStop };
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
		/// Spins the reels and lands the first after the duration (ms); the others land as the
		/// landings chain.
		/// </summary>
		public virtual void SpinAllReels(float firstReelSpinDuration, PhantomMathModel mathModel)
		{
			SpinReels(mathModel);
			StopReel(0, firstReelSpinDuration);
		}

		public virtual void StopReel(int iReel, float fDelay)
		{
			pListReels[iReel].StopAt(PhantomUtil.PhantomGetTimeMS() + (bSkillStopping ? 0f : fDelay));
		}

		/// <summary>
		/// Lands the spinning reels one after the other, fDelay (ms) apart.
		/// </summary>
		public void DoSkillStop(float fDelay)
		{
			bSkillStopping = true;
			float now = PhantomUtil.PhantomGetTimeMS();
			for (int i = 0; i < pListReels.Size(); i++)
			{
				pListReels[i].StopAt(now + i * fDelay);
			}
		}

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

		/// <summary>
		/// Draws the reels (the renderer stand-in draws nothing).
		/// </summary>
		public virtual void Render()
		{
			if (pPaylineRenderer != null) { pPaylineRenderer.Draw(); }
		}

		/// <summary>
		/// Shows one of the set's winning lines.
		/// </summary>
		public void ShowWinningLine(WinningLineInfo line)
		{
			iCurrentWinningLine = pListWinningLines.IndexOf(line);
			if (pPaylineRenderer == null) { return; }
			pPaylineRenderer.Reset();
			pPaylineRenderer.CreatePayline(line);
		}

		/// <summary>
		/// Stops showing the set's winning lines (bClearLines: they are dropped too).
		/// </summary>
		public void EndPaylineCycle(bool bClearLines)
		{
			if (bClearLines) { ClearWinningLines(); } else { EndPaylineCycle(); }
		}

		/// <summary>
		/// The transform the set's symbols are drawn with.
		/// </summary>
		public void SetRenderTransformForSymbols(RenderTransform transform)
		{
		}

		public void EndPaylineCycle()
		{
			if (pPaylineRenderer != null) { pPaylineRenderer.Reset(); }
		}

		public void AddWinningLine(WinningLineInfo line)
		{
			pListWinningLines.Add(line);
		}

		public PhantomArrayList<WinningLineInfo> GetCurrentWinningLines()
		{
			return pListWinningLines;
		}

		/// <summary>
		/// The index in the winning lines of the line shown last, or -1.
		/// </summary>
		public int GetCurrentWinningLineIndex()
		{
			return iCurrentWinningLine;
		}

		public void ClearWinningLines()
		{
			if (pPaylineRenderer != null) { pPaylineRenderer.Reset(); }
			pListWinningLines = new PhantomArrayList<WinningLineInfo>();
			iCurrentWinningLine = -1;
		}

		/// <summary>
		/// The wins the reels show now, without keeping them: one per paying payline bet and one per
		/// paying scatter symbol.
		/// </summary>
		public virtual PhantomArrayList<WinningLineInfo> GetDummyPaylines(long totalBet, long betPerLine, bool bDoingFreeSpins)
		{
			PhantomArrayList<WinningLineInfo> kept = pListWinningLines;
			pListWinningLines = new PhantomArrayList<WinningLineInfo>();
			int multiplier = GetMultiplierForPayout();
			for (int i = 0; i < iPaylinesBetCount && i < iPaylineShapes.Length; i++)
			{
				WinningLineInfo line = EvaluatePayline(i, betPerLine, multiplier);
				if (line != null) { AddWinningLine(line); }
			}
			SetScatterPayout(totalBet, betPerLine, bDoingFreeSpins);
			PhantomArrayList<WinningLineInfo> lines = pListWinningLines;
			pListWinningLines = kept;
			return lines;
		}

		/// <summary>
		/// Adds the scatter wins of the window to the winning lines.
		/// </summary>
		public virtual void SetScatterPayout(long totalBet, long betPerLine, bool bDoingFreeSpins)
		{
			SetScatterPayout(pListWinningLines, totalBet);
		}

		public int GetMultiplierForPayout()
		{
			return delegateGetMultiplierForPayout != null ? delegateGetMultiplierForPayout() : 1;
		}

		/// <summary>
		/// Whether the game's multiplier applies to a win of these symbols (on the payline, or -1 for
		/// scatters).
		/// </summary>
		public virtual bool PaylineUsesMultiplierForPayout(PhantomArrayList<HydraSymbol> symbols, int iPayline)
		{
			return true;
		}

		/// <summary>
		/// The text shown with a win: its payline (none for scatters), its credits and multiplier.
		/// </summary>
		public string GetLinePayTextForPayline(int iPayline, long creditsWon, int multiplier)
		{
			string text = (iPayline >= 0 ? "Line " + (iPayline + 1) + " pays " : "Scatter pays ") + creditsWon;
			return multiplier > 1 ? text + " x" + multiplier : text;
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
			if (delegateResortWinningLines != null) { delegateResortWinningLines(pListWinningLines); }
			return won;
		}

		/// <summary>
		/// Counts the line's symbols from the first reel while they match the first symbol that is not
		/// wild (wilds stand in for it, even wilds that are also scatters; other scatter and bonus
		/// symbols end the line). A run of wilds alone pays as wilds when the wild pays on its own and
		/// that pays more.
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
				HydraSymbol symbol = GetHydraSymbolImage(reel, shape[reel]);
				if (symbol.SymbolIsWild())
				{
					if (first == null) { wildCount++; wild = symbol; }
				}
				else if (symbol.IsScatterSymbol() || symbol.IsBonusSymbol())
				{
					break;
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
			if (wild != null && wild.WildPaysOnItsOwn() && wild.GetWildOnlySymbolPay(wildCount) > pay)
			{
				pay    = wild.GetWildOnlySymbolPay(wildCount);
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
			line.iPaylineMultiplier = GetSymbolMultiplier(symbols, count, winner == wild);
			line.creditsWon         = pay * betPerLine * multiplier * line.iPaylineMultiplier;
			line.SetWinningHydraSymbol(winner);
			symbols.RemoveRange(count, symbols.Size() - count);
			line.SetSymbolsInPayline(symbols);
			for (int reel = 0; reel < count; reel++)
			{
				line.AddSymbolOfInterest(reel, shape[reel]);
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
