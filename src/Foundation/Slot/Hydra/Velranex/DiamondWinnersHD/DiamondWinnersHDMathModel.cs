using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Lab.Slot.Hydra.FGM;
using RENNOTIA.Foundation.Slot.Hydra.Util;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondWinnersHD
{
	/// <summary>
	/// Slot math for a 5x5 window whose 25 ghost reels are indexed row by row (reel ID = 5 * row +
	/// column). Spins run through two generators, spin then pay, and game state changes are queued
	/// during a spin and applied when the next spin starts.
	/// </summary>
	public class DiamondWinnersHDMathModel : HydraPhantomMathModel
	{
		////////////////
        // GAME CODES //
        ////////////////
        protected const string CLUMP_WEIGHTS_MAIN = "MainClumpWeights"; //SHOULD BE CALLED "CLUMP WEIGHTS".  We use this as the mystery for now because we have to respin the complete matrix anyways for the diamond line respins.  And then we can keep track of what the 3 symbols are trying to morph in to
        protected const string CLUMP_WEIGHTS_FREE = "FreeClumpWeights"; //SHOULD BE CALLED "CLUMP WEIGHTS".  We use this as the mystery for now because we have to respin the complete matrix anyways for the diamond line respins.  And then we can keep track of what the 3 symbols are trying to morph in to
		protected const string FS_COUNT = "FreeSpinCount";
		protected const string WINDOW_TO_REEL_MAP = "ReelToUse";
		protected const string DIAMOND_LINE = "DiamondLine";
		protected const string JACKPOT_PAY = "JackpotPay";
		protected const string RESPIN_ROYAL_PAY = "RespinRoyalPay";
		protected const string RESPIN_MAJOR_PAY = "RespinMajorPay";

        /// <summary>
        /// Reel set order is main 0, free 1, respin major 2, respin royal 3. The respin states
        /// elsewhere depend on this order by adding 1 or 2 to the free spin set.
        /// </summary>
        protected const int ACTUAL_NUM_REEL_SETS = 4; //main, free, respin major and respin royal
        protected const int ACTUAL_NUM_REELS = 25; //the window has 20 real symbols and 5 ghost symbols
		
		public DiamondWinnersHDMathModel()
		{
			this.sReelProbKeys.Add("Main");
			this.sReelProbKeys.Add("Free");
			this.sReelProbKeys.Add("Respin");
			this.sWeightKeys.Add(CLUMP_WEIGHTS_MAIN);
			this.sWeightKeys.Add(CLUMP_WEIGHTS_FREE);
            this.sValueKeys.Add(WINDOW_TO_REEL_MAP);
            this.sValueKeys.Add(DIAMOND_LINE);
            this.sValueKeys.Add(JACKPOT_PAY);
            this.sValueKeys.Add(RESPIN_ROYAL_PAY);
            this.sValueKeys.Add(RESPIN_MAJOR_PAY);
			this.sFSKeys.Add(FS_COUNT);
			// FS_COUNT is added twice here, so the key list holds a duplicate entry.
			this.sFSKeys.Add(FS_COUNT);

			// Both arrays are indexed by reel ID (0..24). They are cleared only when the state
			// changes back to the regular game.
			this.pIsReelLocked = new bool[ACTUAL_NUM_REELS];
			this.pLockedReelStops = new int[ACTUAL_NUM_REELS];

			this.bEvaluatePayoutsInMathModel = true;
		}

		public override void InitMathVars()
		{
			base.InitMathVars();

			// Order matters: PayGenerator reads the pay windows that SpinGenerator attaches to
			// each spin result.
			this.resultGenerator = new List<FrameGenrator>() { new FrameGenrator(this.SpinGenerator), new FrameGenrator(this.PayGenerator) };
        }

		public override Frame PayGenerator(Frame lFrameIn)
		{
			Frame lfPayFrame = new Frame();
			// Regular and free spin states use the base pay evaluation. Only the respin states go
			// through the diamond line evaluation below.
			if (this.iGameState <= (int)VELRANEX_GAME_STATES.HYDRA_MG_FREE_SPIN)
			{
				return base.PayGenerator(lFrameIn);
			}

			ReelSetPayResult rspPays;

			foreach (int i in iActiveSets)
			{
				rspPays = new ReelSetPayResult(i);
				rspPays.AttatchPatternPayDelegate(EvaluateDiamondLineRespin);
				rspPays.SetupResult(lFrameIn);

				lfPayFrame.Add(rspPays);
			}

			return lfPayFrame;
		}

		private List<HydraPhantomPay> EvaluateDiamondLineRespin(PayWindow paywindow)
		{
			List<HydraPhantomPay> hppPays = new List<HydraPhantomPay>();


			// The respin payout is only produced on the spin that queues a return to the regular
			// game, so it is awarded once, when the respins end.
			if (iQueuedGameState != (int)VELRANEX_GAME_STATES.HYDRA_MG_REGULAR)
			{
				return hppPays;
			}
			int[] iDiamondCorners = this.GetDiamondLine().ToArray();
			int[] iTempWindowPos;
			List<SymbolPayPosition> sppPayPositions = new List<SymbolPayPosition>();

			//get the payline for the diamond line and see if it lands on any of our diamond symbols
			int temp = 0;
			for (int i = 0; i < iDiamondCorners.Length; i++)
			{
				iTempWindowPos = this.GetWindowPositionFromReelID(iDiamondCorners[i]);
				int iSymbolID = paywindow.iWindow[iTempWindowPos[1]][iTempWindowPos[0]];
				// Symbol 0 counts toward the match together with the locked symbol. These are the
				// same positions the respin setup locks.
				if (iSymbolID == this.iLockedSymbolID || iSymbolID == 0)
				{
					temp++;
					sppPayPositions.Add(new SymbolPayPosition(iTempWindowPos[1], iTempWindowPos[0], iSymbolID));
				}
			}

			//So in most cases here we should have none of our locked symbols on the diamond line, so we should see a negative value
			long pay = this.GetRespinDiamondPay(this.iLockedSymbolID, temp) * 40;
			if (pay < 0)
			{
				if (this.iLockedSymbolID == (int)VELRANEX_SYMBOLS.DW_QUEEN)
				{
					pay = this.GetJackpotPay(0);
				}
				else if (this.iLockedSymbolID == (int)VELRANEX_SYMBOLS.DW_KING)
				{
					pay = this.GetJackpotPay(1);
				}
				else if (this.iLockedSymbolID == (int)VELRANEX_SYMBOLS.DW_ACE)
				{
					pay = this.GetJackpotPay(2);
				}
				else
				{
					pay = this.GetJackpotPay(3);
				}
			}

			HydraPhantomPay hPay = new HydraPhantomPay();
			hPay.pay = pay;
			hPay.lsppPayPositions = sppPayPositions;
			hPay.multiplier = 1;
			// 24 is past the last real payline index (23), so the renderer draws the winning
			// symbols and no line sprite.
			hPay.payline = 24; //out of bounds payline so it can only render the win symbols
			hppPays.Add(hPay);

			return hppPays;
		}

		public override List<HydraPhantomPay> EvaluateScatterPays(PayWindow pPayWindow)
		{
			// The base evaluator also returns scatter results with zero pay. They are filtered out
			// here so no win is shown for them.
			List<HydraPhantomPay> hppPays = base.EvaluateScatterPays(pPayWindow);

			//remove the zero pay scatters that are returned
			List<HydraPhantomPay> hppPaysToRender = new List<HydraPhantomPay>();
			foreach (HydraPhantomPay payout in hppPays)
			{
				if (payout.pay > 0)
				{
					hppPaysToRender.Add(payout);
				}
			}
			return hppPaysToRender;
		}

		public override Frame SpinGenerator(Frame lFrameIn)
		{
			Frame lfSpinFrame = base.SpinGenerator(lFrameIn);

			SpinResult srSpin;
			foreach (IResult irResult in lfSpinFrame.fFrame)
			{
				srSpin = irResult as SpinResult;
				// The locked stops have to be applied before the window is built, or the locked
				// reels would show freshly spun symbols.
				srSpin.iReelStops = this.CheckReelStopsForLockedReels(srSpin.iReelSetId, srSpin.iReelStops);

				PayWindow pwPayWindow = new PayWindow(this._pcd[srSpin.iReelSetId].GetPayWindowSize(), srSpin.iReelSetId);
				SetSymbolsInPayWindow(pwPayWindow, srSpin.iReelSetId, srSpin.iReelStops);
				srSpin.pwPayWindow = pwPayWindow;
			}

			// The bonus check runs after the windows are filled because it reads pwPayWindow.
			return CheckForBonusGenerator(lfSpinFrame);
		}

		public Frame CheckForBonusGenerator(Frame lFrameIn)
		{
			Frame lfCheckBonusFrame = new Frame();
			DiamondWinnersHDBonusTriggerResult bgtrBonusTriggerResult = new DiamondWinnersHDBonusTriggerResult(CheckWindowForBonus);
			bgtrBonusTriggerResult.SetupResult(lFrameIn);

			// -1 means the state stays the same. Any other value is queued and takes effect in
			// HandleSpinStarted on the next spin.
			if (bgtrBonusTriggerResult.BonusTypeTriggered != -1)
			{
				QueueGameStateChange(bgtrBonusTriggerResult.BonusTypeTriggered);
			}

			lfCheckBonusFrame.Add(bgtrBonusTriggerResult);

			//we can call this directly without using the SetupResult method because we don't actually change anything from the last frame
			foreach (IResult irResult in lFrameIn.fFrame)
			{
				lfCheckBonusFrame.Add(irResult);
			}

			return lfCheckBonusFrame;
		}

		/// <summary>
		/// Returns the game state to queue, or -1. On a trigger, it also sets free spin, lock and
		/// respin fields as side effects. Free spin and respin states decrement or update their
		/// counters here, once per spin result.
		/// </summary>
		public int CheckWindowForBonus(SpinResult sr)
		{
			int[] iDiamondCorners = this.GetDiamondCorners();
			int[][] iWindow = sr.pwPayWindow.iWindow;
			int[] iTempWindowPos = this.GetWindowPositionFromReelID(iDiamondCorners[0]);
			int iSymbolToLookFor = iWindow[iTempWindowPos[1]][iTempWindowPos[0]];
			// The first corner sets the symbol to match, so it already counts as 1. A trigger
			// needs all four corners to match.
			int iCount = 1;

			//for us to be in the base game, we need to only care about the base game symbols
			if (sr.iReelSetId == (int)VELRANEX_REEL_SET_INFO.HYDRA_BG_FRAMES)
			{
				for (int i = 1; i < iDiamondCorners.Length; i++)
				{
					iTempWindowPos = this.GetWindowPositionFromReelID(iDiamondCorners[i]);
					if (iWindow[iTempWindowPos[1]][iTempWindowPos[0]] == iSymbolToLookFor)
					{
						iCount++;
					}
				}

				if (iCount == iDiamondCorners.Length)
				{
					//we hit the diamond line
					if (iSymbolToLookFor == (int)VELRANEX_SYMBOLS.SCATTER_JACKPOT)
					{
						this.iFreeSpinsRemaining = this.GetNumberOfInitialFreeSpins(iCount);
						this.iLockedSymbolID = iSymbolToLookFor;
						return (int)VELRANEX_GAME_STATES.HYDRA_MG_FREE_SPIN;
					}
					else if (iSymbolToLookFor >= (int)VELRANEX_SYMBOLS.DW_QUEEN && iSymbolToLookFor <= (int)VELRANEX_SYMBOLS.DW_ACE)
					{
						this.SetUpLockedReelsForRespins(iSymbolToLookFor, (int)VELRANEX_REEL_SET_INFO.HYDRA_FS_FRAMES + 1, sr.pwPayWindow); //free spin reelset == 1, so +1 for respin majors
						return (int)VELRANEX_GAME_STATES.HYDRA_MG_RESPIN_MAJOR;
					}
					else //royal symbols
					{
						this.SetUpLockedReelsForRespins(iSymbolToLookFor, (int)VELRANEX_REEL_SET_INFO.HYDRA_FS_FRAMES + 2, sr.pwPayWindow); //free spin reelset == 1, so +2 for respin royals
						return (int)VELRANEX_GAME_STATES.HYDRA_MG_RESPIN_ROYAL;
					}
				}
			}

			//we are already in the free spins reelset so increment our counter and then check to see if we are done
			else if (sr.iReelSetId == (int)VELRANEX_REEL_SET_INFO.HYDRA_FS_FRAMES)
			{
				// Decrementing before the check means the spin that reaches 0 queues the return to
				// the regular game.
				this.iFreeSpinsRemaining--;

				if (this.iFreeSpinsRemaining <= 0)
				{
					return (int)VELRANEX_GAME_STATES.HYDRA_MG_REGULAR;
				}
			}

			//if we are not in the base game or free spins reelset, we are doing respins
			if (sr.iReelSetId >= (int)VELRANEX_REEL_SET_INFO.HYDRA_FS_FRAMES + 1)
			{
				//count the number of evals in the window that match a locked symbol
				int iNewCount = 0;
				for (int i = 0; i < ACTUAL_NUM_REELS; i++)
				{
					iNewCount += (this.pIsReelLocked[i] ? 1 : 0);
				}
				
				// Respins go on only while each spin locks at least one more reel. A total of 8
				// locked reels also ends them.
				if (iNewCount > this.numLockedSymbols && iNewCount != 8) //the window count is greater than the count from the previous spin, so we should respin again
				{
					this.numLockedSymbols = iNewCount;
				}
				else //done respining, we should go back to main
				{
					return (int)VELRANEX_GAME_STATES.HYDRA_MG_REGULAR;
				}
			}

			//if we aren't in some bonus state, return a -1 to say we don't care about the bonus
			return -1;
		}

		/// <summary>
		/// Locks every diamond line reel showing the trigger symbol or 0, and increments
		/// numLockedSymbols once per locked reel. This relies on the count being 0 beforehand.
		/// </summary>
		protected void SetUpLockedReelsForRespins(int iFirstSymbol, int iReelSetID, PayWindow paywindow)
		{
			this.iLockedSymbolID = iFirstSymbol;
			int[] iDiamondCorners = this.GetDiamondLine().ToArray();
			int[][] iWindow = paywindow.iWindow;
			int[] iTempWindowPos;
			
			for (int i = 0; i < iDiamondCorners.Length; i++)
			{
				iTempWindowPos = this.GetWindowPositionFromReelID(iDiamondCorners[i]);
				int iSymbolID = iWindow[iTempWindowPos[1]][iTempWindowPos[0]];
				if (iSymbolID == this.iLockedSymbolID || iSymbolID == 0)
				{
					this.numLockedSymbols++;

					//lock this reel for respins
					pIsReelLocked[iDiamondCorners[i]] = true;

					//set up the locked reel so that it only lands on our symbols and blanks
					int iCheckForThisSymbol = (iSymbolID == this.iLockedSymbolID ? this.iLockedSymbolID : 0);
					int iNumPossibleReelStops = this.iReelProbsCopy[iReelSetID][iDiamondCorners[i]].Length;
					int iNextWindowSymbol;

					for (int j = 0; j < iNumPossibleReelStops; j++)
					{
						// The stored stop j is one before the matching strip entry, because the
						// displayed symbol is read at stop + 1. For example, with a 30-stop strip
						// and a match at index 0, j = 29.
						iNextWindowSymbol = this.iReelProbsCopy[iReelSetID][iDiamondCorners[i]][(j + 1) % iNumPossibleReelStops]; //we are setting up where the game is going to land AFTER the symbol we are starting at
						if (iNextWindowSymbol == iCheckForThisSymbol)
						{
							// If no strip entry matches, the reel is still locked and keeps its
							// previous stop.
							pLockedReelStops[iDiamondCorners[i]] = j;
							break;
						}
					}
				}
			}
		}

		public override void HandleSpinStarted(SlotEvent e)
		{
			// The queued state is applied here, before the frame sequence for this spin is built,
			// so the new reel set is used from this spin on.
			this.ChangeGameState(iQueuedGameState);
			base.HandleSpinStarted(e);
		}

		///<summary>Checks what reelsets are going to be used this spin and builds the Frame Sequence</summary>
		///<param name="bDoingFreeSpins">True when free spins are being spun, false otherwise</param>
		protected override void SetUpFrameSequenceForSpin(bool bDoingFreeSpins)
		{
			this.fsFrameSequence.lfFrameSequence.Clear();

			if (this.iGameState >= (int)VELRANEX_GAME_STATES.HYDRA_MG_RESPIN_MAJOR)
			{
				// Respin states reload the reel probabilities before each spin is built.
				this.SetReelProbs(false);
			}

			base.SetUpFrameSequenceForSpin(bDoingFreeSpins);
		}

		protected int[] CheckReelStopsForLockedReels(int iReelSet, int[] pReelStopsIn)
		{
			// The input stops are copied so the caller's array is left unchanged.
			int[] testingReelStops = new int[pReelStopsIn.Length];
			for (int i = 0; i < pReelStopsIn.Length; i++)
			{
				testingReelStops[i] = pReelStopsIn[i];
			}

			// This applies to every reel set above the base game, free spins included. Free spins
			// start with an empty lock state.
			if (iReelSet >= (int)VELRANEX_REEL_SET_INFO.HYDRA_BG_FRAMES + 1) //we only need to do this check for the free spins and respins
			{
				int[] iDiamondCorners = this.GetDiamondLine().ToArray();
				for (int i = 0; i < iDiamondCorners.Length; i++)
				{
					//lock the current reel so it can't change if it is already locked
					if (pIsReelLocked[iDiamondCorners[i]])
					{
						testingReelStops[iDiamondCorners[i]] = pLockedReelStops[iDiamondCorners[i]];
					}
					else //this check is so we don't lock more reels without the player hitting the symbol on the diamond line.  This is also a failsafe in case the game somehow incorrectly lands on a symbol that we want to lock without actually hitting it
					{
						int iSymbolIDToLookFor = iLockedSymbolID;
						int iNumPossibleReelStops = this.iReelProbs[iReelSet][iDiamondCorners[i]].Length;
						int iNextSymbolOnReel = this.iReelProbs[iReelSet][iDiamondCorners[i]][(testingReelStops[iDiamondCorners[i]] + 1) % iNumPossibleReelStops]; //testingReelStops + 1 => the symbol landed on before we spun.  Modulo the number of possible stops on the reel so we can wrap backwards to the end if needed

						// A reel locks when the symbol shown at stop + 1 is the locked symbol or a
						// blank. From then on it holds that stop.
						if (iNextSymbolOnReel == iSymbolIDToLookFor || iNextSymbolOnReel == (int)VELRANEX_SYMBOLS.BLANK) //if the reel is going to land on our symbol we should lock it...
						{
							pIsReelLocked[iDiamondCorners[i]] = true;
							pLockedReelStops[iDiamondCorners[i]] = testingReelStops[iDiamondCorners[i]];
						}
					}
				}
			}

			return testingReelStops;
		}

		protected override void CreateHydraReelProbs(PhantomArrayList<string> sReelProbKeys)
		{
			base.CreateHydraReelProbs(sReelProbKeys);

			// Rebuilds the reel data from 5 physical reels into 4 sets of 25 ghost reels. Each
			// ghost reel gets its own weight table, so a lock on one position does not affect the
			// others.
			Dictionary<string, WeightedReelInfo> wReelCopy = new Dictionary<string, WeightedReelInfo>();
			int[][][] _iReelProbs = new int[ACTUAL_NUM_REEL_SETS][][];
			this.iReelProbsCopy = new int[ACTUAL_NUM_REEL_SETS][][];
			PhantomArrayList<string> sKeys = new PhantomArrayList<string>();
			sKeys.Add("Main");
			sKeys.Add("Free");
			sKeys.Add("Respin_Major");
			sKeys.Add("Respin_Royal");
			for (int i = 0; i < _iReelProbs.Length; i++)
			{
				_iReelProbs[i] = new int[ACTUAL_NUM_REELS][];
				iReelProbsCopy[i] = new int[ACTUAL_NUM_REELS][];
				PhantomWeightTable[] pwtWeightTables = new PhantomWeightTable[ACTUAL_NUM_REELS];

				// Both respin sets start from the main weights. The "Respin" tables then replace
				// the weights at the respin slot. The weight object is shared with "Main" and is
				// changed in place.
				WeightedReelInfo wriWeightedReels = this.wriReelWeights[i == (int)VELRANEX_REEL_SET_INFO.HYDRA_FS_FRAMES ? "Free" : "Main"];
				if (i == (int)VELRANEX_REEL_SET_INFO.HYDRA_FS_FRAMES + 1)
				{
					wriWeightedReels.pwtWeights[(int)VELRANEX_PROB_POS.HYDRA_MG_RESPIN] = this.wriReelWeights["Respin"].pwtWeights[0];
				}
				if (i == (int)VELRANEX_REEL_SET_INFO.HYDRA_FS_FRAMES + 2)
				{
					wriWeightedReels.pwtWeights[(int)VELRANEX_PROB_POS.HYDRA_MG_RESPIN] = this.wriReelWeights["Respin"].pwtWeights[1];
				}
				
				//!!!!!!!!!! IMPORTANT !!!!!!!!!!\\
				//!!!!!!!!!! IMPORTANT !!!!!!!!!!\\
				//The weight counts of the window slots and the prob tables are backwards (the prob tables start at the right and the window starts at the left).
				//Therefore, we must map the probs to the correct symbols when dealing with the prob tables (i.e. don't assume that windowweights[i] == probweights[i])
				for (int j = 0; j < _iReelProbs[i].Length; j++)
				{
					//_iReelProbs and iReelProbs are the actual stops for each reelset
					int iReelSetIndex = i < (int)VELRANEX_REEL_SET_INFO.HYDRA_FS_FRAMES + 1 ? i : (this.GetActualReelFromReelID(j) == 4 ?
						2 : 0);
					int iReelIndex = i < (int)VELRANEX_REEL_SET_INFO.HYDRA_FS_FRAMES + 1 ? this.GetActualReelFromReelID(j) : (this.GetActualReelFromReelID(j) != 4 ?
						this.GetActualReelFromReelID(j) : (i == (int)VELRANEX_REEL_SET_INFO.HYDRA_FS_FRAMES + 1 ? 0 : 1)); //just a check to use the correct reel for the respin loops
					int iNumPossibleReelStops = this.iReelProbs[iReelSetIndex][iReelIndex].Length;

					//_iReelProbs and iReelProbs are the actual symbols for each reelset
					_iReelProbs[i][j] = new int[iNumPossibleReelStops];
					this.iReelProbsCopy[i][j] = new int[iNumPossibleReelStops];
					pwtWeightTables[j] = new PhantomWeightTable(); //necessary to have a copy for each reelset so we can lock reels for the respins
					for (int n = 0; n < iNumPossibleReelStops; n++)
					{
						_iReelProbs[i][j][n] = this.iReelProbs[iReelSetIndex][iReelIndex][n];
						this.iReelProbsCopy[i][j][n] = _iReelProbs[i][j][n];
						pwtWeightTables[j].Add(n, wriWeightedReels.pwtWeights[this.GetActualReelFromReelID(j)].GetWeightForUniqueID(n));
					}
				}

				WeightedReelInfo wriTempWeightedReels = new WeightedReelInfo(wriWeightedReels.iOffset, pwtWeightTables);
				wReelCopy.Add(sKeys[i], wriTempWeightedReels);
			}
			this.sReelProbKeys = sKeys;
			this.wriReelWeights = wReelCopy;
			this.iReelProbs = _iReelProbs;
		}

		protected override int[][][] SetHydraClumpSymbols(bool bDoingFreeSpins)
		{
			this.iClumpID = this.RollForClumpSymbols(bDoingFreeSpins);
			this.iCHEATClumpID = -1;
			return base.SetHydraClumpSymbols(bDoingFreeSpins);
		}

		protected override int GetHydraClumpSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			if (iClumpIndex == -1)
			{
				if (iReelSetId == (int)VELRANEX_REEL_SET_INFO.HYDRA_BG_FRAMES || iReelSetId == (int)VELRANEX_REEL_SET_INFO.HYDRA_FS_FRAMES)
				{
					return this.iClumpID;
				}
				else
				{
					return this.iLockedSymbolID;
				}
			}

			return base.GetHydraClumpSymbol(iClumpIndex, iReelSetId, iReel);
		}

		protected override void SetSymbolsInPayWindow(PayWindow pPayWindow, int iReelSetID, int[] iReelStops)
		{
			for (int i = 0; i < pPayWindow.iWindow.Length; i++)
			{
				int iPayWindowOffset = this._pcd[iReelSetID].GetPayWindowOffset()[i];

				for (int j = 0; j < pPayWindow.iWindow[i].Length; j++)
				{
					//iReelProbs.length is the size of the largest reel (the "partial reel").  Adding before and moduloing afterward allows us to wrap around the reel
					int iReelSize = iReelProbs[iReelSetID][GetReelIDFromWindowPosition(j, i)].Length; //we are essentially using the size of the reel to wrap around to the beginning
					// Adding iReelSize before taking the modulo keeps the index non-negative when
					// the window offset is negative. For example, stop 0, offset -1 and size 30
					// give index 29.
					int iSymbolOffset = (iReelStops[GetReelIDFromWindowPosition(j, i)] + iPayWindowOffset + iReelSize) % iReelSize; //get # of symbols below the starting pos
					pPayWindow.iWindow[i][j] = iReelProbs[iReelSetID][GetReelIDFromWindowPosition(j, i)][iSymbolOffset];
				}
			}
		}
		#region Cheated Reels
		protected override void InitCheatedReels()
		{
			this.iCheatedReels = new int[ACTUAL_NUM_REEL_SETS][][];

			for (int i = 0; i < this.iCheatedReels.Length; i++)
			{
				iCheatedReels[i] = new int[ACTUAL_NUM_REELS][];

				for (int j = 0; j < this.iCheatedReels[i].Length; j++)
				{
					// Cheat stops are stored in window coordinates, 5 entries per row, and
					// GetCheatedReelStops converts them back to reel IDs.
					iCheatedReels[i][j] = new int[5];
				}
			}
		}

		public override void SetCheatedReels(int iReelSetID, int[][] iCheatStops)
		{
			this.bSpinIsCheated = true;
			this.iCheatedReels[iReelSetID] = iCheatStops;
		}

		protected override int[] GetCheatedReelStops(int iReelSetID)
		{
			int[] iRetArray = new int[iReelProbs[iReelSetID].Length];

			for (int i = 0; i < iRetArray.Length; i++)
			{
				int[] iPositions = this.GetWindowPositionFromReelID(i);
				iRetArray[i] = this.iCheatedReels[iReelSetID][iPositions[1]][iPositions[0]];
			}

			return iRetArray;
		}
		#endregion

		#region Foundation Helper
		protected void ChangeGameState(int iNewGameState)
		{
			// Applying the same state again is skipped, so locks and counters survive repeated
			// spins in the same state.
			if (this.iGameState == iNewGameState) //don't change the state if we don't need to be
			{
				return;
			}

			this.iGameState = iNewGameState;
			switch (iNewGameState)
			{
				case (int)VELRANEX_GAME_STATES.HYDRA_MG_REGULAR:
				{
					this.iActiveSets[0] = (int)VELRANEX_REEL_SET_INFO.HYDRA_BG_FRAMES; //we only have 1 reelset for the base game

					//remove all of the anticipation reel locks
					for (int i = 0; i < ACTUAL_NUM_REELS; i++)
					{
						this.pLockedReelStops[i] = 0;
						this.pIsReelLocked[i] = false;
					}

					//if we can trigger multiple levels of FS, these need to be something else
					this.iFreeSpinsRemaining = 0;
					this.numLockedSymbols = 0;
					this.iLockedSymbolID = -1;
					break;
				}
				case (int)VELRANEX_GAME_STATES.HYDRA_MG_FREE_SPIN:
				{
					this.iActiveSets[0] = (int)VELRANEX_REEL_SET_INFO.HYDRA_FS_FRAMES;
					break;
				}
				case (int)VELRANEX_GAME_STATES.HYDRA_MG_RESPIN_MAJOR:
				{
					this.iActiveSets[0] = (int)VELRANEX_REEL_SET_INFO.HYDRA_FS_FRAMES + 1;
					break;
				}
				case (int)VELRANEX_GAME_STATES.HYDRA_MG_RESPIN_ROYAL:
				{
					this.iActiveSets[0] = (int)VELRANEX_REEL_SET_INFO.HYDRA_FS_FRAMES + 2;
					break;
				}
				default:
				{
					break;
				}
			}
		}

		public void QueueGameStateChange(int iNextGameState)
		{
			this.iQueuedGameState = iNextGameState;
		}

		protected int GetActualReelFromReelID(int reelID)
		{
			// The map values are 1-based in the data, so 1 is subtracted to get the physical reel
			// index.
			return GetArrayList(WINDOW_TO_REEL_MAP).At(reelID) - 1;
		}

		protected int RollForClumpSymbols(bool bDoingFreeSpins)
		{
			// A forced mystery symbol wins over the weighted roll. SetHydraClumpSymbols clears it
			// after one use.
			if (this.iCHEATClumpID > -1)
			{
				return this.iCHEATClumpID;
			}
			return bDoingFreeSpins ?
				this.GetWeightTable(DiamondWinnersHDMathModel.CLUMP_WEIGHTS_FREE).GetRandomID() : this.GetWeightTable(DiamondWinnersHDMathModel.CLUMP_WEIGHTS_MAIN).GetRandomID();
		}

		///<summary>
		///Sets the symbol that is going to clump on the main reelset and display in the mystery symbol
		///</summary>
		///<param name="iSymbolID">ID of the symbol to clump</param>
		public void SetMysterySymbol(int iSymbolID)
		{
			this.iCHEATClumpID = iSymbolID;
		}

		public void CheatFreeSpinsRemaining(int iFreeSpins)
		{
			this.iFreeSpinsRemaining = iFreeSpins;
		}

		public int[] GetWindowPositionFromReelID(int iReelID)
		{
			// Returns {column, row}. Callers index the window as [row][column].
			return new int[] { iReelID % 5, iReelID / 5 };
		}

		public int GetReelIDFromWindowPosition(int iRow, int iCol)
		{
			// Negative coordinates fall back to reel 0, not an error. The parameter named iRow is
			// the column.
			return (iRow > -1 && iCol > -1 ? 5 * iCol + iRow : 0);
		}

		public int GetJackpotPay(int iJackpotLevel)
		{
			return this.GetArrayList(JACKPOT_PAY).At(iJackpotLevel);
		}

		public int GetRespinDiamondPay(int iSymbolID, int iFrequency)
		{
			// Symbol IDs below WM_QUEEN read the major table and all others the royal table.
			// Frequency is 1-based.
			return this.GetArrayList(iSymbolID < (int)VELRANEX_SYMBOLS.WM_QUEEN ? RESPIN_MAJOR_PAY : RESPIN_ROYAL_PAY).At(iFrequency - 1);
		}

		public PhantomArrayList<int> GetDiamondLine()
		{
			return this.GetArrayList(DIAMOND_LINE);
		}

		public int[] GetDiamondCorners()
		{
			// The first four entries of the diamond line data are taken as the corners.
			int[] iRetArray = new int[4]; //top left, top right, bottom left, bottom right
			for (int i = 0; i < 4; i++)
			{
				iRetArray[i] = this.GetArrayList(DIAMOND_LINE).At(i);
			}
			return iRetArray;
		}

		public bool[][] GetLockedReels()
		{
			// The outer array is 25 long, but only rows 0..4 are filled.
			bool[][] pIsReelLockedHelper = new bool[ACTUAL_NUM_REELS][]; //create the array that will store if each reel is locked (in window coords)
			for (int i = 0; i < pIsReelLockedHelper.Length; i++)
			{
				pIsReelLockedHelper[i] = new bool[5];
			}
			for (int i = 0; i < this.pIsReelLocked.Length; i++) //loop over all 25 ghost reels
			{
				int[] coords = this.GetWindowPositionFromReelID(i);
				pIsReelLockedHelper[coords[1]][coords[0]] = this.pIsReelLocked[i];
			}

			return pIsReelLockedHelper;
		}

		public int GetLockedSymbolForRespin()
		{
			return this.iLockedSymbolID;
		}
		#endregion

		protected int iClumpID;
		protected int iCHEATClumpID = -1;
		protected int iLockedSymbolID;
		protected bool[] pIsReelLocked;
		protected int[] pLockedReelStops;

		protected int iGameState;
		protected int iQueuedGameState; //we use this because we need to check if we are doing respins before changing the state
		protected int iFreeSpinsRemaining;
		protected int numLockedSymbols;
	}
}
