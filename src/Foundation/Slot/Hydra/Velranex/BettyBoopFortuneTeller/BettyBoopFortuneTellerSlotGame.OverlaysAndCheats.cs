/*
 * Draws this slot game's bonus and character overlays each frame and supplies a developer cheat
 * menu that forces reel stops, fortune wheel results, crystal ball awards and healing crystal
 * picks. Draw order inside RenderGameOverlay sets the layering, so later sprites appear on top.
 * Cheat handlers set flags and cached values (bUseCheatForFortuneWheel, crystalBallIncrementValue,
 * prizeListFromMath and others); the Get…FromMath helpers return those cached values while the
 * flags are set and otherwise ask the math model. Most cheats pin the reel stops through
 * CheatIndividualReel and then fire PLAY_REPEAT_BET so the next spin lands on them.
 */
using UnityEngine;
using RENNOTIA.Common.Configuration;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.BettyBoopFortuneTeller
{
	public partial class BettyBoopFortuneTellerSlotGame : HydraReelSlotGame
	{
		#region extraControls

		/// <summary>
		/// Draws the game-specific layers after the base overlay, back to front: progressive texts,
		/// symbol overlays, anticipation sprites, celebrations, the three bonus scenes, Betty,
		/// crystal ball, U Choose, jackpot, tally and, on top of everything, the smoke transition.
		/// </summary>
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();

			pSprite_PudgyProgInfotext.Draw();
			pSprite_PudgyProgText.Draw();
			pSprite_BettyProgInfotext.Draw();
			pSprite_BettyProgText.Draw();

			// Overlay animations are keyed by reel and then by position, so every reel/position
			// pair that has an entry is drawn.
			foreach(int reel in pDict_SymbolOverlayAnimations.Keys)
			{
				foreach(int position in pDict_SymbolOverlayAnimations[reel].Keys)
				{
					pDict_SymbolOverlayAnimations[reel][position].Draw();
				}
			}

			foreach(int reel in pDict_FGSymbolOverlayAnimations.Keys)
			{
				foreach(int position in pDict_FGSymbolOverlayAnimations[reel].Keys)
				{
					pDict_FGSymbolOverlayAnimations[reel][position].Draw();
				}
			}

			foreach(int position in pSprites_FortuneWheelSymbolAnticipations.Keys)
			{
				pSprites_FortuneWheelSymbolAnticipations[position].Draw();
			}

			pSprite_Celebrations.Draw();
			RenderTreasureChestBonus();
			RenderFortuneWheelBonus();
			RenderHealingCrystalBonus();

			pSprite_BettyIdle.Draw();
			pSprite_BettyCelebration.Draw();
			pSprite_BettyFeature.Draw();
			pSprite_BettySwaying.Draw();
			pSprite_BettyCBFG.Draw();

			pSprite_BaseCrystalBall.Draw();
			pSprite_CBFGCrystalBall.Draw();
			pSprite_CBFGGamesPlayedTexture.Draw();
			pSprite_CBFGMultiplierLevelTexture.Draw();
			pSprite_CBFGMultiplierAndAdditionalFreeGamesText.Draw();
			pSprite_CBFG_IncrementingSprite.Draw();

			pSprite_FortuneWheelTriggeredAEComp.Draw();
			pSprite_UChooseIdle.Draw();
			pSprite_UChooseLeftChosen.Draw();
			pSprite_UChooseRightChosen.Draw();

			// Buttons are drawn after the U Choose sprites so they sit above them.
			foreach(HydraPhantomButton Button in pList_UChooseButtons)
			{
				Button.Draw();
			}

			pSprite_GetReadyFor.Draw();

			pSprite_BettysFortuneJackpotSprite.Draw();

			foreach(int ii in pDict_FortuneWheelJackpotSprites.Keys)
			{
				pDict_FortuneWheelJackpotSprites[ii].Draw();
			}

			pSprite_Tally.Draw();
			pSprite_TallyText.Draw();

			pSprite_SmokeTransition.Draw();
		}

		// fortune wheel
		void RenderFortuneWheelBonus()
		{
			// A cloned symbol is drawn only when its key has a true entry in
			// pDict_ShouldClonedSymbolsBeDrawn; a missing entry means it is not drawn.
			foreach(int i in pDict_ClonedSymbolAboveFortuneWheelSymbol.Keys)
			{
				if(pDict_ShouldClonedSymbolsBeDrawn.ContainsKey(i) && pDict_ShouldClonedSymbolsBeDrawn[i] && pDict_ClonedSymbolAboveFortuneWheelSymbol.ContainsKey(i))
				{
					pDict_ClonedSymbolAboveFortuneWheelSymbol[i].Draw(pDict_ClonedSymbolAboveFortuneWheelSymbol[i].GetRenderTransform());
				}
			}
			
			foreach(int i in pDict_ClonedSymbolBelowFortuneWheelSymbol.Keys)
			{
				if(pDict_ShouldClonedSymbolsBeDrawn.ContainsKey(i) && pDict_ShouldClonedSymbolsBeDrawn[i] && pDict_ClonedSymbolBelowFortuneWheelSymbol.ContainsKey(i))
				{
					pDict_ClonedSymbolBelowFortuneWheelSymbol[i].Draw(pDict_ClonedSymbolBelowFortuneWheelSymbol[i].GetRenderTransform());
				}
			}

			foreach(int ii in pDict_FortuneWheelAnticipationSprites.Keys)
			{
				pDict_FortuneWheelAnticipationSprites[ii].Draw();
			}

			pSprite_FortuneWheel_ReelFrame.Draw();

			// Only the idle and spinning wheel sprites are clipped to the wheel rectangle; the
			// clip must be cleared before the touch-and-slide sprite and info texts so they are
			// not cut off.
			DrawUtils.SetClipRect(pRect_FortuneWheelClipRect);
				pSprite_FortuneWheel_Idle.Draw();

				foreach(int ii in pDict_FortuneWheel_SpinRightAndLeft.Keys)
				{
					pDict_FortuneWheel_SpinRightAndLeft[ii].Draw();
				}

			DrawUtils.UnSetClipRect();
			pSprite_FortuneWheel_TouchAndSlideIdle.Draw();

			pSprite_FortuneWheelInfotext_BGLeft.Draw();
			pSprite_FortuneWheelInfotext_BGRight.Draw();
			pSprite_FortuneWheelInfotext_TouchToSpin.Draw();
			pSprite_FortuneWheelInfotext_GoodLuck.Draw();
		}

		// treasure chest
		void RenderTreasureChestBonus()
		{
			// The chest sequence is layered in phase order, so each later phase's sprites draw
			// over the earlier ones, with the selected chest's tally text on top.
			foreach(int i in pDict_TreasureChestAnticipationSprites.Keys)
			{
				pDict_TreasureChestAnticipationSprites[i].Draw();
			}
			pSprite_TreasureChestBonusTriggered.Draw();
			foreach(HydraPhantomButton Button in pList_TreasureChestButtons)
			{
				Button.Draw();
			}

			foreach(PhantomSprite Sprite in pList_TreasureChest_FirstPickMe_Sprites)
			{
				Sprite.Draw();
			}

			foreach(PhantomSprite Sprite in pList_TreasureChest_PickOne_Sprites)
			{
				Sprite.Draw();
			}

			pSprite_TreasureChest_OpenGlow.Draw();

			foreach(PhantomSprite Sprite in pList_TreasureChest_NoPick_Sprites)
			{
				Sprite.Draw();
			}

			pSprite_TreasureChest_PickedClose.Draw();

			foreach(PhantomSprite Sprite in pList_TreasureChest_DiscardOpen_Sprites)
			{
				Sprite.Draw();
			}
			foreach(PhantomSprite Sprite in pSprite_TreasureChest_NonSelectedChest_TallyTexts)
			{
				Sprite.Draw();
			}
			foreach(PhantomSprite Sprite in pList_TreasureChest_DiscardClose_Sprites)
			{
				Sprite.Draw();
			}
			foreach(PhantomSprite Sprite in pList_TreasureChest_End_Sprites)
			{
				Sprite.Draw();
			}

			pSprite_TreasureChest_SelectedChest_TallyText.Draw();
		}

		// healing crystal
		void RenderHealingCrystalBonus()
		{
			// The progress textures are drawn first so the buttons, sparkles, selections, reveals
			// and result texts all draw over them.
			foreach(PhantomSprite Sprite in pSprites_HCProgTextures)
			{
				Sprite.Draw();
			}

			foreach(HydraPhantomButton Button in pList_HealingCrystalButtons)
			{
				Button.Draw();
			}

			foreach(PhantomSprite Sprite in pSprite_HealingCrystalSparkles)
			{
				Sprite.Draw();
			}

			foreach(PhantomSprite Sprite in pSprite_HealingCrystalResultsParticles)
			{
				Sprite.Draw();
			}

			foreach(PhantomSprite Sprite in pSprite_CrystalSelects)
			{
				Sprite.Draw();
			}

			foreach(PhantomSprite Sprite in pSprites_CrystalReveals)
			{
				Sprite.Draw();
			}

			pSprite_HealingCrystalsTotalWinText.Draw();
			pSprite_HealingCrystalsTotalWinFont.Draw();
			pSprite_HealingCrystalResultsDash.Draw();
			pSprite_HealingCrystalResults.Draw();
		}
		#endregion

		#region Cheat Menu

		// we are not testing all the animations from the bonsus landing wheel we need to test the sounds etc. from these
		// so lets give ourselves the features so that we can string them together to hear them all
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();

			// The array is indexed [scenario][reel][stop]: one scenario, five reels, one stop
			// each. The stops 1, 0, 1, 0, 49 match SetStopsToFortuneWheel.
			int[][][] FreeSpinInfo;
			FreeSpinInfo = new int[1][][];
			FreeSpinInfo[0] = new int[5][];		// 5 Reels
			FreeSpinInfo[0][0] = new int [1];	// number of reel stops wanted
			FreeSpinInfo[0][1] = new int [1];
			FreeSpinInfo[0][2] = new int [1];
			FreeSpinInfo[0][3] = new int [1];
			FreeSpinInfo[0][4] = new int [1];
			FreeSpinInfo[0][0][0] = 1;	// reel stop number
			FreeSpinInfo[0][1][0] = 0;	// reel stop number
			FreeSpinInfo[0][2][0] = 1;	// reel stop number
			FreeSpinInfo[0][3][0] = 0;	// reel stop number
			FreeSpinInfo[0][4][0] = 49;	// reel stop number

			pCheatWindow.ActivateFreeSpinCheat(FreeSpinInfo);
			
			// The false argument is passed to every custom cheat alike; what it controls is
			// handled inside the cheat window.
			pCheatWindow.AddCustomCheat("Treasure Chest", SetStopsToTreasureChestBonus, false);
			pCheatWindow.AddCustomCheat("Nice Win", SetStopsToNiceWin, false);
			pCheatWindow.AddCustomCheat("Big Win", SetStopsToBigWin, false);
			pCheatWindow.AddCustomCheat("Huge Win", SetStopsToHugeWin, false);
			pCheatWindow.AddCustomCheat("Betty's Fortune", SetStopsToBettysFortune, false);

			InitPickemMenu();
		}

		/// <summary>
		/// Only reels 1 to 3 are set, so reels 0 and 4 keep whatever positions they already have.
		/// </summary>
		protected void SetStopsToTreasureChestBonus(ButtonEvent e)
		{
			HydraReelSet set = pListReelSets.At(0);
			CheatIndividualReel(set, 34, 1);
			CheatIndividualReel(set, 8, 2);
			CheatIndividualReel(set, 45, 3);
		}

		protected void SetStopsToBettysFortuneBonus(ButtonEvent e)
		{
			HydraReelSet set = pListReelSets.At(0);
			CheatIndividualReel(set, 69, 0);
			CheatIndividualReel(set, 38, 1);
			CheatIndividualReel(set, 42, 2);
			CheatIndividualReel(set, 29, 3);
			CheatIndividualReel(set, 15, 4);
		}

		protected void SetStopsToNiceWin(ButtonEvent e)
		{
			HydraReelSet set = pListReelSets.At(0);
			CheatIndividualReel(set, 16, 0);
			CheatIndividualReel(set, 12, 1);
			CheatIndividualReel(set, 39, 2);
			CheatIndividualReel(set, 33, 3);
			CheatIndividualReel(set, 10, 4);
		}

		protected void SetStopsToBigWin(ButtonEvent e)
		{
			HydraReelSet set = pListReelSets.At(0);
			CheatIndividualReel(set, 16, 0);
			CheatIndividualReel(set, 12, 1);
			CheatIndividualReel(set, 38, 2);
			CheatIndividualReel(set, 33, 3);
			CheatIndividualReel(set, 10, 4);
		}

		protected void SetStopsToHugeWin(ButtonEvent e)
		{
			HydraReelSet set = pListReelSets.At(0);
			CheatIndividualReel(set, 16, 0);
			CheatIndividualReel(set, 12, 1);
			CheatIndividualReel(set, 36, 2);
			CheatIndividualReel(set, 19, 3);
			CheatIndividualReel(set, 7, 4);
		}

		/// <summary>
		/// After the five calls the base reels stop at 70, 39, 43, 30 and 16.
		/// </summary>
		protected void SetStopsToBettysFortune(ButtonEvent e)
		{
			HydraReelSet set = pListReelSets.At(0);
			CheatIndividualReel(set, 70, 0);
			CheatIndividualReel(set, 39, 1);
			CheatIndividualReel(set, 43, 2);
			CheatIndividualReel(set, 30, 3);
			CheatIndividualReel(set, 16, 4);
		}

		/// <summary>
		/// Moves one reel to iReelStripIndex and re-applies the current position to every other
		/// reel, so calling it once per reel builds up a full stop set. For example,
		/// SetStopsToNiceWin ends with stops 16, 12, 39, 33 and 10. Nothing happens when the set is
		/// inactive, so cheats aimed at a free-games reelset only work while that reelset is
		/// active.
		/// </summary>
		void CheatIndividualReel(HydraReelSet pSet, int iReelStripIndex, int iReel)
		{
			if(pSet.GetIsActive())
			{
				for(int i = 0; i < pSet.GetNumberOfReels(); i++)
				{
					int stop = (iReel == i) ? iReelStripIndex : pSet.GetReel(i).GetReelPosition();

					// Current Flow through reel code -> set state (which increments all reels by reelstartstopmargin, sets .isupdating when no longer animating, and the stop/position
					// because i want to keep the ability to cheat individual reels, i will continue calling pReel.SetReelPosition()
					pSet.GetReel(i).SetReelPosition(stop);

					// for Cheats, cache the stop positions that we want to go to
					// Then we can use the overriden pSet.GetStoppingReelPosition() to return the array of cheated stops (instead of pReel.getreelposition
					pSet.CheatReel(i, stop);
				}

				// Then set the set on cheat
				// this is so that GetStoppingReelPosition knows to return the array of cheats stops instead of a random stop unique to each reel
				pSet.SetReelsToCheat();
			}
		}
		#endregion

		#region feature specific functionality

		/// <summary>
		/// Builds four pickem windows, numbered 0 to 3 by the last argument of each button. Window
		/// 0 picks the fortune wheel tile, window 1 the extra free games, window 2 the multiplier
		/// step and window 3 the healing crystals.
		/// </summary>
		void InitPickemMenu (){

			string[] ButtonText;

			// boop oop | uchoose | cbg x | two wild reels | one wild rild
			ButtonText = new string[]{"Boop Oop Jackpot", "UChoose Wild Reels", "Crystall Ball Advance Mult", "Two Wild Reels", "One Wild Reel", "UChoose Crystal Ball FG", "Pudgy's Predictions", "Healing Crystals", "Crystal Ball More FG" };

			pCheatWindow.AddPickemCheatWindow();
		
			for( int index = 0; index < ButtonText.Length; index++ )
			{
				pCheatWindow.AddPickemCheatButton( ButtonText[index], SpinToSelectedFortuneWheelTile, 0 );
			}
	
			ButtonText = new string[]{"1","2","3"};
			
			pCheatWindow.AddPickemCheatWindow();

			for( int index = 0; index < ButtonText.Length; index++ )
			{
				pCheatWindow.AddPickemCheatButton( ButtonText[index], SpinAndAwardAdditionalFreeGames, 1 );
			}

			ButtonText = new string[]{"1x", "2x", "3x"};

			pCheatWindow.AddPickemCheatWindow();
		
			for( int index = 0; index < ButtonText.Length; index++ )
			{
				pCheatWindow.AddPickemCheatButton( ButtonText[index], SpinAndAwardAdvancingMultiplier, 2 );
			}

			// Kept in a field because PickemAdd reads the label of a crystal back by its id.
			sHealingCrystalTexts = new string []{ "Purple 50x", "Blue 25x", "Red 18x", "Yellow 14x", "Green 10x" };

			pCheatWindow.AddPickemCheatWindow();

			for( int index = 0; index < sHealingCrystalTexts.Length; index++ )
			{
				pCheatWindow.AddPickemCheatButton( sHealingCrystalTexts[index], PickemAdd, 3 );
			}

			// These navigation buttons take -1 instead of a window number and the extra true flag,
			// unlike the option buttons above.
			pCheatWindow.AddPickemCheatButton("Prev", Prev, -1, true );
			pCheatWindow.AddPickemCheatButton("Remove", Remove, -1, true );
			pCheatWindow.AddPickemCheatButton("Set", Set, -1, true );
			pCheatWindow.AddPickemCheatButton("Go", Go, -1, true );
			pCheatWindow.AddPickemCheatButton("Next", Next, -1, true );
		}

		/// <summary>
		/// Records one healing crystal pick. A crystal can be picked up to three times. Its third
		/// pick (count was 2) makes it the prize, turns its button green and allows Set. Once a
		/// prize exists, iPrizePicked is no longer -1, so further picks are ignored until Remove.
		/// </summary>
		void PickemAdd(ButtonEvent e)
		{
			int id = (int)e.eventID;

			if( pCheatWindow.GetActiveWindow() == 3 && iPrizePicked == -1)
			{
				string buttonText = sHealingCrystalTexts[id];
				int count = iCheatPicks.FindAll(x => x == id).Count;

				if(count < 3)
				{
					iCheatPicks.Add(id);
					pCheatWindow.AddPickemPickedText( buttonText );
				}

				if(count == 2)
				{
					iPrizePicked = id;
					pCheatWindow.ToggleButtonGreen( pCheatWindow.GetActiveWindow(), id );
					bSetable = true;
				}
			}
		}

		/// <summary>
		/// Undoes the last pick and clears the chosen prize. If the undone pick was the third of
		/// its crystal, the button toggle is reversed. Set is blocked again until a crystal reaches
		/// three picks.
		/// </summary>
		protected override void Remove( ButtonEvent e )
		{
			if( pCheatWindow.GetActiveWindow() == 3)
			{
				if( iCheatPicks.Count > 0 )
				{
					iPrizePicked = -1;
					int removed = iCheatPicks[iCheatPicks.Count-1];
					int count = iCheatPicks.FindAll(x => x == removed).Count;

					if(count > 0)
					{
						iCheatPicks.RemoveAt(iCheatPicks.Count-1);
						pCheatWindow.RemovePickemPickedText();
					}
					if(count == 3)
					{
						pCheatWindow.ToggleButtonGreen( pCheatWindow.GetActiveWindow(), removed );
					}
				}
				bSetable = false;
			}
		}

		/// <summary>
		/// Only runs after Set has built the prize list. It forces the wheel onto healing crystals,
		/// sets the base reels to the wheel trigger and spins.
		/// </summary>
		protected void Go ( ButtonEvent e )
		{
			if( bSet )
			{
				bIsCheatingHealingCrystals = true;

				bUseCheatForFortuneWheel = true;
				nFortuneWheelWinningSelection = 7; // healing crystals
				pCheatWindow.HidePickemCheatMenu();
				SetStopsToFortuneWheel();
				FireAction( RENNOTIA.Foundation.Slot.Hydra.SlotActions.PLAY_REPEAT_BET );
			}
		}

		/// <summary>
		/// Turns the pick sequence into a 24-entry prize list. The picks come first, in order, and
		/// the last one, which is the matching third pick, gives the final pay. Padding then cycles
		/// crystal ids 0 to 4. For example, picks 0, 1, 0, 0 give 4 prizes, then 0, 1, 2, 3, 4, 0,
		/// … are added until there are 24.
		/// </summary>
		protected override void Set ( ButtonEvent e )
		{
			if( bSetable )
			{
				prizeListFromMath = new PhantomPickemPrizeList();

				foreach( int i in iCheatPicks )
				{
					prizeListFromMath.AddPrize( ((BettyBoopFortuneTellerMathModel)mathModel).GetHealingCrystalsPay(i), i );
				}
				cheatingFinalPayAmount = prizeListFromMath.prizes[prizeListFromMath.prizes.Count-1].iPrizeValue;

				int count = 0;
				while( prizeListFromMath.prizes.Count < 24 )
				{
					prizeListFromMath.AddPrize( ((BettyBoopFortuneTellerMathModel)mathModel).GetHealingCrystalsPay(count), count );
					// Setting count to -1 before the increment wraps it back to 0 after id 4.
					if(count == 4) count = -1;
					count++;
				}

				// Clears the picks and window 3's text. iPrizePicked is still needed just below to
				// toggle the button.
				ResetCheats();
				bSetable = false;
				bSet = true;
				pCheatWindow.ToggleButtonGreen( 3, iPrizePicked );
			}
		}

		void ResetCheats()
		{
			iCheatPicks.Clear();
			pCheatWindow.ResetTextOnWindow(3);
		}

		/// <summary>
		/// The button's eventID becomes nFortuneWheelWinningSelection, which
		/// GetFortuneWheelWinningSelectionFromMath then returns instead of the math result.
		/// </summary>
		void SpinToSelectedFortuneWheelTile(ButtonEvent e)
		{
			bUseCheatForFortuneWheel = true;
			nFortuneWheelWinningSelection = (int)e.eventID;
			
			pCheatWindow.HidePickemCheatMenu();
			SetStopsToFortuneWheel();
			
			FireAction( RENNOTIA.Foundation.Slot.Hydra.SlotActions.PLAY_REPEAT_BET );
		}
		
		/// <summary>
		/// Only acts during crystal ball free games that are in the additional-free-games mode.
		/// Adding 1 to eventID makes the first button award 1.
		/// </summary>
		void SpinAndAwardAdditionalFreeGames(ButtonEvent e)
		{
			if(m_bDoingFreeSpins && GetIsBonusIdCrystalBallFreeGames(GetBonusId()) && GetIsAdditionalFreeGameBonus())
			{
				bUseCheatForCBFGAdditionalFreeGames = true;
				crystalBallIncrementValue = (int) e.eventID+1;
				
				pCheatWindow.HidePickemCheatMenu();
				SetStopsToAdditionalFreeGames();
				
				FireAction( RENNOTIA.Foundation.Slot.Hydra.SlotActions.PLAY_REPEAT_BET );
			}
		}
		
		/// <summary>
		/// The multiplier counterpart of SpinAndAwardAdditionalFreeGames. It needs the mode where
		/// additional free games are not active and forces reelset 4.
		/// </summary>
		void SpinAndAwardAdvancingMultiplier(ButtonEvent e)
		{
			if(m_bDoingFreeSpins && GetIsBonusIdCrystalBallFreeGames(GetBonusId()) && !GetIsAdditionalFreeGameBonus())
			{
				bUseCheatForCBFGAdvancingMultiplier = true;
				crystalBallIncrementValue = (int) e.eventID+1;
				
				pCheatWindow.HidePickemCheatMenu();
				SetStopsToAdvancingMultiplier();
				
				FireAction( RENNOTIA.Foundation.Slot.Hydra.SlotActions.PLAY_REPEAT_BET );
			}
		}
		
		/// <summary>
		/// These base stops match the free spin scenario registered in InitCheatWindow.
		/// </summary>
		void SetStopsToFortuneWheel()
		{
			HydraReelSet set = pListReelSets.At(0);
			CheatIndividualReel(set, 1, 0);
			CheatIndividualReel(set, 0, 1);
			CheatIndividualReel(set, 1, 2);
			CheatIndividualReel(set, 0, 3);
			CheatIndividualReel(set, 49, 4);
		}
		
		/// <summary>
		/// Targets reelset 3, so CheatIndividualReel only takes effect while that reelset is
		/// active.
		/// </summary>
		void SetStopsToAdditionalFreeGames()
		{
			HydraReelSet set = pListReelSets.At(3);
			CheatIndividualReel(set, 8, 0);
			CheatIndividualReel(set, 3, 1);
			CheatIndividualReel(set, 9, 2);
			CheatIndividualReel(set, 7, 3);
			CheatIndividualReel(set, 6, 4);
		}
		
		void SetStopsToAdvancingMultiplier()
		{
			HydraReelSet set = pListReelSets.At(4);
			CheatIndividualReel(set, 8, 0);
			CheatIndividualReel(set, 4, 1);
			CheatIndividualReel(set, 4, 2);
			CheatIndividualReel(set, 9, 3);
			CheatIndividualReel(set, 32, 4);
		}

		void SetReelsLockedForAllReels(HydraReelSet pSet, bool isLocked)
		{
			for(int i = 0; i < pSet.GetNumberOfReels(); i++)
			{
				pSet.GetReel(i).SetReelLocked(isLocked);
			}
		}

		#endregion

		int GetFortuneWheelSpinDirection()
		{
			return 0; // gameplay has requested that we are always going forwards
		}

		HydraReelSet GetBaseReelset()
		{
			return pListReelSets.At(0);
		}

		/// <summary>
		/// The bonus id doubles as an index into pListReelSets.
		/// </summary>
		HydraReelSet GetCurrentFreeGamesReelset()
		{
			return pListReelSets.At(GetBonusId());
		}

		/// <summary>
		/// Celebration level 1 picks the nice win sounds and 2 the big win sounds. Any other value,
		/// including 0, falls through to the huge win sounds.
		/// </summary>
		int[] GetWinAnimationSounds()
		{
			if( nCelebrationLevel == 1)
			{
				return pAssetMap.GetNiceWinSoundIndexes();
			}
			else if( nCelebrationLevel == 2 )
			{
				return pAssetMap.GetBigWinSoundIndexes();
			}
			else
			{
				return pAssetMap.GetHugeWinSoundIndexes();
			}
		}

		/// <summary>
		/// A cheat selection takes priority. Otherwise the math model's wheel stop is translated
		/// into a wheel tile index through pDict_FortuneWheelMathValueToIndexId.
		/// </summary>
		int GetFortuneWheelWinningSelectionFromMath()
		{
			if(bUseCheatForFortuneWheel)
			{
				return nFortuneWheelWinningSelection;
			}
			int mathPayID = ((BettyBoopFortuneTellerMathModel)mathModel).GetFortuneWheelStop();

			return pDict_FortuneWheelMathValueToIndexId[mathPayID];
		}

		int GetBonusId()
		{
			return pDict_WinningSelectionToFreeGameBonusId[nFortuneWheelWinningSelection];
		}

		PhantomPoint GetCenterOfScreen()
		{
			return pPoint_ScreenCenter;
		}

		PhantomSample GetMusicLoopToPlayForBonus()
		{
			return pAssetMap.GetBonusMusicLoop(GetBonusId());
		}

		void ClearSymbolOverlayAnimations()
		{
			foreach( HydraSymbol sym in pList_HiddenSymbols )
			{
				sym.SetVisibility(true);
			}

			ShowAllSymbolsOnReels();
	

			foreach(int i in pDict_SymbolOverlayAnimations.Keys)
			{
				foreach(int index in pDict_SymbolOverlayAnimations[i].Keys)
				{
					pDict_SymbolOverlayAnimations[i][index].SetFadeLevel(0.0f);
					pDict_SymbolOverlayAnimations[i][index].StopAnimation();
				}
			}

			foreach(int i in pDict_FGSymbolOverlayAnimations.Keys)
			{
				foreach(int pos in pDict_FGSymbolOverlayAnimations[i].Keys)
				{
					pDict_FGSymbolOverlayAnimations[i][pos].SetFadeLevel(0.0f);
					pDict_FGSymbolOverlayAnimations[i][pos].StopAnimation();
				}
			}
		}

		void StartFreeSpinMusic()
		{
			pSlotCelebrationManager.InitFreeSpinSamples(GetMusicLoopToPlayForBonus(), pAssetMap.pSample_FG_Bangup, pAssetMap.pSample_FG_Stinger);
			pSlotCelebrationManager.StartFreeSpinMusic();
		}

		/// <summary>
		/// Swaps the base reels for the reelset mapped from the current wheel selection and
		/// randomizes it. DisableFreeSpins looks up the same mapping, so
		/// nFortuneWheelWinningSelection has to stay the same between the two calls.
		/// </summary>
		void EnableFreeSpins()
		{
			HydraReelSet pBaseReelset = GetBaseReelset();
			int reelsetIdForBonus = pDict_WinningSelectionToFreeGameBonusId[nFortuneWheelWinningSelection];
			HydraReelSet pFreeGameReelset = (HydraReelSet)pListReelSets.At(reelsetIdForBonus);
			SetReelsetEnabled(pBaseReelset, false);
			SetReelsetEnabled(pFreeGameReelset, true);
			pFreeGameReelset.RandomizeReels();

			bHaveSwitchedReelsets = true;

			spriteFreeSpinReelPlate.SetAnimatingTileMap(pAssetMap.pAEComp_Backgrounds_CrystalBallFreeGames_AECompData);
			spriteFreeSpinReelPlate.SetFadeLevel(1.0f);
		}


		void DisableFreeSpins()
		{
			HydraReelSet pBaseReelset = GetBaseReelset();
			int reelsetIdForBonus = pDict_WinningSelectionToFreeGameBonusId[nFortuneWheelWinningSelection];
			HydraReelSet pFreeGameReelset = (HydraReelSet)pListReelSets.At(reelsetIdForBonus);

			SetReelsetEnabled(pBaseReelset, true);
			SetReelsetEnabled(pFreeGameReelset, false);
			spriteFreeSpinReelPlate.SetFadeLevel(0.0f);
			spriteReelPlate.SetFadeLevel(1.0f);
		}

		int GetBonusLandingAdditionalFreeSpinsFromMath()
		{
			if(bUseCheatForCBFGAdditionalFreeGames)
			{
				return crystalBallIncrementValue;
			}
			return  ((BettyBoopFortuneTellerMathModel)mathModel).GetBonusLandingAdditionalFreeSpins();
		}

		int GetBonusLandingAdvanceMultiplierFromMath()
		{
			if(bUseCheatForCBFGAdvancingMultiplier)
			{
				return crystalBallIncrementValue;
			}
			return ((BettyBoopFortuneTellerMathModel)mathModel).GetBonusLandingAdvanceMultiplier();
		}

		/// <summary>
		/// The pay is a multiplier from the math model times the total bet. Selection 0 uses
		/// jackpot entry 12, and every other selection uses entry 3.
		/// </summary>
		long GetJackpotPayFromMath()
		{
			if(nFortuneWheelWinningSelection == 0)
			{
				return  ((BettyBoopFortuneTellerMathModel)mathModel).GetJackpotPay(12) * GetTotalBetAmount(true);
			}
			else
			{
				return  ((BettyBoopFortuneTellerMathModel)mathModel).GetJackpotPay(3) * GetTotalBetAmount(true);
			}
		}

		void StopBettyIdleAnimation(float fTime)
		{
			pSprite_BettyIdle.QueueFade( fTime, 1.0f, 0.0f, 0.0f );
			pSprite_BettyIdle.QueueStopAnimation( fTime );
		}

		void StartBettyIdleAnimation(float fTime)
		{
			pSprite_BettyIdle.QueueFade( fTime, 0.0f, 1.0f, 0.0f );
			pSprite_BettyIdle.QueueStartAnimation( fTime );
		}

		/// <summary>
		/// Queues a timeline starting at fTime: idle fades out while the feature fades in, and
		/// after one feature animation length the feature fades out and idle returns. For example,
		/// fTime 0.5 with a 3-second animation shows the feature from 0.5 to 3.5.
		/// </summary>
		void PlayBettyFeatureAnimation(float fTime)
		{
			StopBettyIdleAnimation(fTime);
			pSprite_BettyFeature.QueueFade( fTime, 0.0f, 1.0f, 0.0f );
			pSprite_BettyFeature.QueueStartAnimation( fTime );
			fTime += pSprite_BettyFeature.GetAnimatingTileMap().GetAnimationDuration();
			pSprite_BettyFeature.QueueFade( fTime, 1.0f, 0.0f, 0.0f );
			pSprite_BettyFeature.QueueStopAnimation( fTime );
			StartBettyIdleAnimation(fTime);
		}

		/// <summary>
		/// Returns the list built by Set while the healing crystal cheat is active; otherwise it
		/// asks the math model.
		/// </summary>
		PhantomPickemPrizeList GetPickemPrizeListFromMath()
		{
			if(bIsCheatingHealingCrystals)
			{
				return prizeListFromMath;
			}
			return ((BettyBoopFortuneTellerMathModel)mathModel).GetHealingCrystalsPrizeList();
		}
		
		long GetHealingCrystalPayFromMath()
		{
			if(bIsCheatingHealingCrystals)
			{
				return cheatingFinalPayAmount;
			}
			return ((BettyBoopFortuneTellerMathModel)mathModel).GetHealingCrystalsActualPay();
		}

		/// <summary>
		/// Divides the win by the bet and maps the ratio to 0–3, the same numbering
		/// GetWinAnimationSounds uses for nCelebrationLevel. For example, a ratio between
		/// fCelebrationThresholdTwo and fCelebrationThresholdThree gives 2. A ratio below
		/// fCelebrationThresholdOne gives 0, and so does a ratio that is not below float.MaxValue,
		/// such as infinity or NaN from a zero bet.
		/// </summary>
		int GetPayoutThreshold( long betAmount, long winAmount )
		{
			int retVal = 0;

			float fPayoutThresholdTest = ((float)winAmount / (float)betAmount);

			if( fPayoutThresholdTest < fCelebrationThresholdNone )
			{
				retVal = 0;
			}
			else if( fPayoutThresholdTest < fCelebrationThresholdOne )
			{
				retVal = 0;
			}
			else if( fPayoutThresholdTest < fCelebrationThresholdTwo )
			{
				retVal = 1;
			}
			else if( fPayoutThresholdTest < fCelebrationThresholdThree )
			{
				retVal = 2;
			}
			else if( fPayoutThresholdTest < float.MaxValue )
			{
				retVal = 3;
			}

			return retVal;
		}
	}
}
