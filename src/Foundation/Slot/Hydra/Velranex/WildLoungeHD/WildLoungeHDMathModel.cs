/*
 * Extends the Hydra math model with a free-spin retrigger roll and a card-match jackpot. The
 * constructor registers the reel, weight, value and free-spin keys it reads. On each spin that is
 * not a free spin, SetHydraClumpSymbols rolls the retrigger count, the feature trigger, the
 * jackpot suit and four dealt cards before deferring to the base. The getters expose those results
 * until the next such spin, so free spins see the values rolled on the spin before them.
 */
using System;

using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.WildLoungeHD
{
	public class WildLoungeHDMathModel : HydraPhantomMathModel
	{
		protected const string FS_RETRIGGER_WEIGHTS = "FreeGamesRetriggerWeights";
		
		protected const string JACKPOT_TRIGGER_WEIGHTS = "CardMatchTriggerWeight";
		protected const string JACKPOT_WEIGHTS = "CardMatchSuitWeights";
		protected const string JACKPOT_PAYS = "JackpotPays";
		
		protected const string FS_COUNT = "FreeSpinCount";
		
		/// <summary>
		/// -1 disables the override; any value above -1 replaces the weight-table roll in
		/// RollFSRetriggers.
		/// </summary>
		public int iCHEAT_FreeSpinsTotalRetriggers = -1;

		public bool bCHEAT_DoCardMatchFeature = false;
		
		/////////////
		/// State ///
		/////////////
		protected int iWhichCardWins = 0;
		protected int iCardMatchTotalPay = 0;
		
		protected int iFreeSpinsTotalRetriggers = 0;
		protected int iFreeSpinsRemaining = 0;

		protected int iJackpotCardSuit = 0;
		
		protected bool bDoCardMatchFeatureThisSpin;

		protected PhantomPickemPrizeList ppplCardsDealt = null;

		public WildLoungeHDMathModel()
			: base()
		{
			sReelProbKeys.Add("Main");
			
			for (int i = 1; i <= 4; ++i)
			{
				sReelProbKeys.Add("Free_" + i.ToString());
			}
			
			sWeightKeys.Add(FS_RETRIGGER_WEIGHTS);
			
			sWeightKeys.Add(JACKPOT_TRIGGER_WEIGHTS);
			sWeightKeys.Add(JACKPOT_WEIGHTS);
			
			sValueKeys.Add(JACKPOT_PAYS);
			
			sFSKeys.Add(FS_COUNT);
			
			sFSKeys.Add(FS_COUNT);
		}

		protected override int[][][] SetHydraClumpSymbols(bool bDoingFreeSpins)
		{
			if (!bDoingFreeSpins)
			{
				//ROLL THE FREE SPIN RETRIGGERS FOR LATER USE//
				RollFSRetriggers();
				
				//ROLL IF CARD MATCH JACKPOT SHOULD OCCUR//
				RollForCardMatchFeature();
				// The suit must be rolled before dealing, because CheckCardMatch compares the
				// dealt values against iJackpotCardSuit.
				RollCardSuitForJackpot();
				RollCardsToDeal();
			}

			return base.SetHydraClumpSymbols(bDoingFreeSpins);
		}
		
		//////////////////////
		/// Free Spin Functions ///
		//////////////////////
		
		protected void RollFSRetriggers()
		{
			iFreeSpinsTotalRetriggers = (iCHEAT_FreeSpinsTotalRetriggers > -1) ? iCHEAT_FreeSpinsTotalRetriggers : GetWeightTable(FS_RETRIGGER_WEIGHTS).GetRandomID();
		}
		
		protected void RollCardSuitForJackpot()
		{
			iJackpotCardSuit = GetWeightTable(JACKPOT_WEIGHTS).GetRandomID();
		}
		
		protected void RollForCardMatchFeature()
		{
			// Triggers only when the trigger table returns ID 1; bCHEAT_DoCardMatchFeature set to
			// true forces it on whatever the roll.
			bDoCardMatchFeatureThisSpin = (GetWeightTable(JACKPOT_TRIGGER_WEIGHTS).GetRandomID() == 1) || bCHEAT_DoCardMatchFeature;
		}
		
		protected void RollCardsToDeal()
		{
			ppplCardsDealt = new PhantomPickemPrizeList();
			
			for (int i = 0; i < 4; i++)
			{
				// Random.Range with int arguments excludes the upper bound, so each card value is
				// 1 to 12.
				ppplCardsDealt.AddPrize(i, UnityEngine.Random.Range(1, 13));
			}
			
			ppplCardsDealt.Shuffle();

			CheckCardMatch();
		}

		protected void CheckCardMatch()
		{
			// -1 means no match. Only the first two cards after the shuffle are compared: if card
			// 0 misses and card 1 equals the suit, iWhichCardWins is 1 and the pay is JackpotPays
			// at the suit index; if both miss, the pay is 0.
			iWhichCardWins = -1;
			for (int i = 0; i < 2; i++)
			{
				PhantomPickemPrize ppp = ppplCardsDealt.GetNext();
				if (ppp.iPrizeValue == iJackpotCardSuit)
				{
					iCardMatchTotalPay = GetArrayList(JACKPOT_PAYS).At(iJackpotCardSuit);
					iWhichCardWins = i;
					break;
				}
				else
				{
					iCardMatchTotalPay = 0;
				}
			}

			ppplCardsDealt.Reset();
		}
		
		////////////////////////
		// Getters
		////////////////////////        
		
		public int GetTotalFreeSpinRetriggers()
		{
			return iFreeSpinsTotalRetriggers;
		}
		
		public int GetJackpotCardSuit()
		{
			return iJackpotCardSuit;
		}
		
		public bool GetDoCardMatchFeature()
		{
			return bDoCardMatchFeatureThisSpin;
		}
		
		public PhantomPickemPrizeList GetDealtCardsForCardMatchFeature()
		{
			return ppplCardsDealt.Clone();
		}
		
		
		public int GetJackpotPay()
		{
			return iCardMatchTotalPay;
		}
		
		public int GetWhichCardWillMatch()
		{
			return iWhichCardWins;
		}
	}
}
