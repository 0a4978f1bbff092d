using System;
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.MonopolyBigMoneyReel
{
	/// <summary>
	/// Runs one bonus-wheel round: Init lays out the symbols, TransIn reveals the wheel, Update
	/// waits for a tap or auto-spin, SpinWheel plays the spin, and TransOut pays the prize and
	/// fades everything out.
	/// </summary>
	public class MonopolyBigMoneyReelBonusWheel
	{
		public MonopolyBigMoneyReelSlotGame pSlot_Parent;
		public MonopolyBigMoneyReelAssetMap pAssetMap_Parent;
		
		private const int NUM_DENOMS = 5;
		
		private const long iCommunityChestBase = 10000;
		public int iWheel_id; //0 Or 1.  0 = Large Symbols in middle.  1 Is small ones.
		public long[] iMultiplierValues = new long[10];   //The current numerical value in the wheel
		/// <summary>
		/// Slots 5-9 repeat slots 0-4 so that each of the five prize values appears twice on the
		/// wheel.
		/// </summary>
		public long[] iMultiplierDefaultValues = new long[] { 20, 50, 100, 200, 500, 20, 50, 100, 200, 500 }; //The original/default value of all the wheel elements
		public List<int> iSmallSymbolIndex = new List<int>();     //int array to store the rolodex order for small symbols
		public List<int> iLargeSymbolIndex = new List<int>();     //int array to store the rolodex order for large symbols
		private PhantomSprite[] pSprite_SymbolText = new PhantomSprite[10];  //sprites that store the font of the contribution value for small symbols
		public List<int> pIndex_FirstBank = new List<int>();      //List to store the 3 indicies that will make up the first small slot pull
		public List<int> pIndex_SecondBank = new List<int>();     //List to store the 3 indicies that will make up the second small slot pull
		public List<int> pIndex_ThirdBank = new List<int>();      //List to store the 3 indicies that will make up the third and final small slot pull
		public List<int> pIndex_LargeSymbolBank = new List<int>();  //List to store the 3 indicies that will make up the pull for the big symbols
		private PhantomSprite pSprite_BlackBkg = new PhantomSprite();                 //New Opaque/Black Screen Dimmer
		private PhantomSprite pSprite_BlackBkgTwo = new PhantomSprite();              //New Opaque/Black Screen Dimmer
		public PhantomSprite pSprite_WheelSpin = new PhantomSprite();                //The animation that's played when we spin the wheel
		private PhantomSprite pSprite_Sounds = new PhantomSprite();                  //Sprite that stores all the sfx for bonus
		/// <summary>
		/// Prize IDs 0-4 are small symbols and index iMultiplierValues directly. IDs 5-7 are large
		/// symbols.
		/// </summary>
		public int Prize_ID = -1;                    //int to store the current selected prize wheel (Values: 0-4 = wheel pull, 5-7 = bonus select)
		private PhantomSprite pSprite_CommunityChestText = new PhantomSprite();	//font so we can center and change the text of the jackpot value
		private int iTimerID_TransOut = -1;   //variable to store the time that we should start the trans out to reel bkg elements
		
		private int iTimerID_AllowClicking = -1;   //variable to store time that we should start accepting informational inputs
		private int iTimerID_ShouldRenderGameLayers = -1;
		
		public bool bClickedContinue = false;         //Boolean to store whether we should show reel game layers.  
		public bool bTransInFinished = false;         //Boolean to store whether or not we've finished playing wheel transin animation
		public bool bCanClick = false;                //Boolean to store whether we should accept informational inputs for continue button
		public bool bInstaSpinsEnabled = false;       //Boolean to store whether we should spin wheel immediately 
		public bool bBonusToFollow = false;           //Boolean to store whether we should be setting up a new Wheel behind the current one
		
		private PhantomSample pSample_WheelSpin = new PhantomSample();      //Sample of the wheel audio that will play.  
		
		public bool bShouldRenderGameLayers = true;
		
		public List<int> tempInt = new List<int>();
		
		
		public MonopolyBigMoneyReelBonusWheel(MonopolyBigMoneyReelSlotGame pGame, MonopolyBigMoneyReelAssetMap assetMap)
		{
			pSlot_Parent = pGame;
			pAssetMap_Parent = assetMap;
			InitSprites();
		}
		
		public void InitSprites()
		{
			pSprite_BlackBkg = PhantomSpriteFactory.CreateTextureSprite(pSlot_Parent.GetScreenDimmer(), new PhantomPoint(0.5f, 0.5f), 1f);
			pSprite_BlackBkg.SetDesiredDimensions(2048f, 1152f);
			pSprite_BlackBkg.SetFadeLevel(0f);
			
			pSprite_BlackBkgTwo = PhantomSpriteFactory.CreateTextureSprite(pSlot_Parent.GetScreenDimmer(), new PhantomPoint(0.5f, 0.5f), 1f);
			pSprite_BlackBkgTwo.SetDesiredDimensions(2048f, 1152f);
			pSprite_BlackBkgTwo.SetFadeLevel(0f);
			
			iTimerID_TransOut = HydraTime.InitializeTimer(iTimerID_TransOut, TransOut);
			iTimerID_AllowClicking = HydraTime.InitializeTimer(iTimerID_AllowClicking, AllowClicking);
			iTimerID_ShouldRenderGameLayers = HydraTime.InitializeTimer(iTimerID_ShouldRenderGameLayers, ShouldRenderGameLayers);
			
			
			for (int i = 0; i < 10; i++)    //Just initializes the medium symbol text sprite.
			{
				pSprite_SymbolText[i] = PhantomSpriteFactory.CreateFontSprite(pAssetMap_Parent.pFont_MonopolyBlackFont, new PhantomPoint(), 1f, string.Empty, 1f);
				pSprite_SymbolText[i].SetDrawWithinWidth(pAssetMap_Parent.pCoordLoader_MonopolyBigMoneyReel.GetRect(83).w);
			}
			
			pSprite_CommunityChestText = PhantomSpriteFactory.CreateFontSprite(
				pAssetMap_Parent.pFont_MonopolyBlackFont, new PhantomPoint(), 1f, string.Empty, 1f);
			pSprite_CommunityChestText.SetDrawWithinWidth(pAssetMap_Parent.pCoordLoader_MonopolyBigMoneyReel.GetRect(83).w);
		}
		
		/// <summary>
		/// This must run before any multiplier is applied. AddWheelValues is called twice per
		/// TransIn, and without the reset the second call would compound on the first.
		/// </summary>
		public void ResetMultpliers()
		{
			for (int i = 0; i < 10; i++)    //Run through the multiplier values and reset them to their default values
			{
				iMultiplierValues[i] = iMultiplierDefaultValues[i];
			}
		}
		
		/// <summary>
		/// Writes every slot's value into its text sprite and returns the time at which any
		/// multiplier animations have finished. When bMultiplied is false, only the default values
		/// are shown and startTime comes back unchanged.
		/// </summary>
		public float AddWheelValues(float startTime, bool bMultiplied)
		{
			bool bFirstBankDoMulti = false;    //Should multiplier amounts be added to slot 1
			int iFirstBankMulti = -1;          //The int storing which spot should display the multiplier 1
			bool bSecondBankDoMulti = false;   //Should multiplier amounts be added to slot 2
			int iSecondBankMulti = -1;         //The int storing which spot should display the multiplier 2
			
			float multiTimer = startTime;
			
			ResetMultpliers();
			
			//this forces the center wheel symbol text to display property
			pSprite_CommunityChestText.SetText( iCommunityChestBase.ToString() );
			pAssetMap_Parent.pSprites_Wheel_Sym_Large[2].GetAEComp().ReplaceLayerWithPhantomSprite(11, pSprite_CommunityChestText);
			
			for (int i = 0; i < 10; i++)
			{
				if (bMultiplied)
				{
					// Slots i and i+5 share multiplier i mod 5, so slot 7 uses multiplier 2. The
					// value grows by value * multiplier: a multiplier of 2 turns 100 into 300, and
					// the hit font then reads "3x".
					iMultiplierValues[i] += iMultiplierValues[i] * pSlot_Parent.iMultipliers[i > 4 ? i - 5 : i];  //Add the symbol's multiplier to the first bank to the slot values
					if (pSlot_Parent.iMultipliers[i > 4 ? i - 5 : i] > 0)   //if multiplier amount is greater than 0 we should inidcated that the wheel is using a multiplier
					{
						// Only the two visible first-bank spots, pIndex_FirstBank[2] and [1], get
						// a multiplier animation. Other multiplied slots just change their text.
						if (pIndex_FirstBank[2] == i)
						{
							//add multiplier number to animation
							pAssetMap_Parent.pSprites_WheelHitFont[0].SetText((pSlot_Parent.iMultipliers[i]+1).ToString() + "x");
							
							pAssetMap_Parent.pSprites_BG_Wheel_MoneyMulti[0].QueueFade(multiTimer, 0f, 1f, 150f);
							bFirstBankDoMulti = true;
							iFirstBankMulti = i;
							
						}
						if (pIndex_FirstBank[1] == i)
						{
							//add multiplier number to animation
							pAssetMap_Parent.pSprites_WheelHitFont[1].SetText((pSlot_Parent.iMultipliers[i]+1).ToString() + "x");
							
							pAssetMap_Parent.pSprites_BG_Wheel_MoneyMulti[1].QueueFade(multiTimer, 0f, 1f, 150f);
							bSecondBankDoMulti = true;
							iSecondBankMulti = i;
						}
					}
				}
				
				// Multiplied spots keep their old text here. They switch later, in step with their
				// animation.
				if (i != iFirstBankMulti && i!= iSecondBankMulti)
					pSprite_SymbolText[i].QueueChangeText(multiTimer, iMultiplierValues[i].ToString());
				
				
				// The same text sprite is placed in both the static and the animated symbol. Slots
				// 0 and 5 put it on layer 9 of the animated symbol, and every other slot puts it
				// on layer 13.
				pAssetMap_Parent.pSprites_Wheel_Sym[i].GetAEComp().ReplaceLayerWithPhantomSprite(9, pSprite_SymbolText[i]);
				if (i == 0 || i == 5)
					pAssetMap_Parent.pSprites_Wheel_Sym_Anim[i].GetAEComp().ReplaceLayerWithPhantomSprite(9, pSprite_SymbolText[i]);
				else
					pAssetMap_Parent.pSprites_Wheel_Sym_Anim[i].GetAEComp().ReplaceLayerWithPhantomSprite(13, pSprite_SymbolText[i]);
			}
			
			if (bFirstBankDoMulti || bSecondBankDoMulti)
			{
				// The upper bound is exclusive, so this picks one of samples 0-5.
				int audioIdx = UnityEngine.Random.Range(0, 6);
				
				// The clip plays 500 ms after startTime, and the animations wait until it has
				// finished.
				multiTimer += 500;
				pSprite_Sounds.QueuePlaySound(multiTimer, pAssetMap_Parent.pSamples_AddingMultipliers[audioIdx]);
				multiTimer += pAssetMap_Parent.pSamples_AddingMultipliers[audioIdx].GetSampleLength();
			}
			
			//start out first animations
			if (bFirstBankDoMulti)
			{
				// Each bank's animation starts 250 ms after the previous step. The new value
				// appears 32.5% of the way into the animation, at the same moment as the
				// multiply-out sound.
				multiTimer += 250;
				
				pAssetMap_Parent.pSprites_BG_Wheel_MoneyMulti[0].QueueStartAnimation(multiTimer);
				pSprite_Sounds.QueuePlaySound(multiTimer + pAssetMap_Parent.pSprites_BG_Wheel_MoneyMulti[0].GetAEComp().GetAnimationDuration() * 0.325f, pAssetMap_Parent.pSample_TopReelMultiplyOut);
				pSprite_SymbolText[iFirstBankMulti].QueueChangeText(multiTimer + pAssetMap_Parent.pSprites_BG_Wheel_MoneyMulti[0].GetAEComp().GetAnimationDuration() * 0.325f, iMultiplierValues[iFirstBankMulti].ToString());
			}
			
			//finish up 2nd animations
			if (bSecondBankDoMulti)
			{
				multiTimer += 250;
				
				pAssetMap_Parent.pSprites_BG_Wheel_MoneyMulti[1].QueueStartAnimation(multiTimer);
				pSprite_Sounds.QueuePlaySound(multiTimer + pAssetMap_Parent.pSprites_BG_Wheel_MoneyMulti[1].GetAEComp().GetAnimationDuration() * 0.325f, pAssetMap_Parent.pSample_TopReelMultiplyOut);
				pSprite_SymbolText[iSecondBankMulti].QueueChangeText(multiTimer + pAssetMap_Parent.pSprites_BG_Wheel_MoneyMulti[1].GetAEComp().GetAnimationDuration() * 0.325f, iMultiplierValues[iSecondBankMulti].ToString());
			}
			
			
			if (bFirstBankDoMulti || bSecondBankDoMulti)
			{
				// A 2000 ms hold after the last animation before the caller schedules anything
				// else.
				multiTimer += 2000;
			}
			
			// Return this time for convenience
			return multiTimer;
		}
		
		/// <summary>
		/// Must run before Init. RandomizeSymbols and InitWheelAnimation read Prize_ID, iWheel_id
		/// and pSprite_WheelSpin.
		/// </summary>
		public void SetBonusAwarded(int iPrize)   //Sets up our bonus wheel, assigns properties for the wheel,  and the prize that was awarded
		{
			bBonusToFollow = false;  //Clear out the bonus to follow value
			
			
			// The upper bound is exclusive, so this picks 0 or 1.
			iWheel_id = UnityEngine.Random.Range(0, 2);   //randomly select between 0 and 1
			Prize_ID = iPrize;   //Assign the return value from the hydra reel as the wheel award value
			
			//selectwhich wheel will be used    0 = large symbol in middle, 1 = small symbol in the middle, 2 = bonus wheel
			if (Prize_ID > 4)
			{
				pSprite_WheelSpin = pAssetMap_Parent.pSprite_BG_WheelLarge;  	//assign the sprite that will play
				pSample_WheelSpin = pAssetMap_Parent.pSample_Wheelspin_Style3;	//assign the sound to play
			}
			else
			{
				pSprite_WheelSpin = pAssetMap_Parent.pSprites_BG_Wheel[iWheel_id];  //assign the sprite that will play
				pSample_WheelSpin = (iWheel_id == 1) ? pAssetMap_Parent.pSample_Wheelspin_Style2 : pAssetMap_Parent.pSample_Wheelspin_Style1;	//assign the sound to play
			}
			
			// Prizes 5 and 6 queue a follow-up wheel. Prize 7 and the small prizes end the bonus.
			if (Prize_ID == 5 || Prize_ID == 6)
				bBonusToFollow = true;
			
			pSprite_WheelSpin.GetAEComp().SetCurrentFrame(0);  //Make sure sprite is initted on the first frame.
		}
		
		/// <summary>
		/// Prizes 0-4 pay the slot's possibly multiplied value times the bet per line. Prize 7 pays
		/// the fixed 10000 times the bet per line. Prizes 5 and 6 add zero here.
		/// </summary>
		public void InitWinningLine()
		{
			long iWinAmount = 0;
			if (Prize_ID >= 0 && Prize_ID < 5)
			{
				iWinAmount = iMultiplierValues[Prize_ID] * pSlot_Parent.GetBetPerLine();
				pSlot_Parent.GetReelSet(0).AddWinningLine(pSlot_Parent.pBonusInfo_BG_Wheel.line);
			}
			else if (Prize_ID == 7)
			{
				iWinAmount = iCommunityChestBase * pSlot_Parent.GetBetPerLine();
				pSlot_Parent.GetReelSet(0).AddWinningLine(pSlot_Parent.pBonusInfo_BG_Wheel.line);
			}
			
			pSlot_Parent.IncrementBonusWinAmount(iWinAmount);
		}
		
		/// <summary>
		/// Refills the symbol pools that RandomizeSymbols draws from. The pools shrink with every
		/// draw, so this must run before each TransIn.
		/// </summary>
		public void Init()
		{
			pAssetMap_Parent.pSprite_BG_Wheel_Indicator.SetFadeLevel(0f);
			pAssetMap_Parent.pSprite_BG_Wheel_Indicator.StopAnimation();
			
			
			//Clear all wheel symbol arrays
			iSmallSymbolIndex.Clear();
			iLargeSymbolIndex.Clear();
			
			//Clear all wheel selection arrays
			pIndex_FirstBank.Clear();
			pIndex_SecondBank.Clear();
			pIndex_ThirdBank.Clear();
			pIndex_LargeSymbolBank.Clear();
			
			//Initialize all arrays using spot indicies
			for (int i = 0; i < 5; i++)
			{
				// Small pool 0-4. The first and second banks draw all five without repeats, which
				// empties the pool.
				iSmallSymbolIndex.Add(i);
			}
			
			for (int i = 0; i < 3; i++)
			{
				// Large pool 5-7. Every path draws three entries from it, leaving it empty.
				iLargeSymbolIndex.Add(i + 5);
			}
			
			bShouldRenderGameLayers = true;
			TransIn();
		}
		
		public void TransIn()   //Start up the reel animation and queue up all the audio necessary
		{
			// All reveal steps are queued at absolute times counted from 1000 ms after now.
			int iTransInTiming = 1000;   //sets the target timing in which to accept inputs and return to reel game
			float fTransInTimingCombined = HydraTime.Time + iTransInTiming;
			
			float continueIdleMsg = pAssetMap_Parent.pSprite_BG_Wheel_PressToSpin.GetAEComp().GetAnimationDuration();
			
			//reset 
			pAssetMap_Parent.pSprite_BG_Wheel_PressToSpin_Idle.ClearActionsQueue();
			pAssetMap_Parent.pSprite_BG_Wheel_PressToSpin.ClearActionsQueue();

			// The first pass shows the default values while the wheel fades in. The second pass
			// further down applies the multipliers and pushes the timeline back.
			this.AddWheelValues(fTransInTimingCombined, false);
			
			InitWheelAnimation();
			
			pAssetMap_Parent.pSprite_BG_Wheel_Transition.StopAnimation();
			pAssetMap_Parent.pSprite_BG_Wheel_Transition.ClearActionsQueue();
			pAssetMap_Parent.pSprite_BG_Wheel_Transition.SetFadeLevel(1f);
			pAssetMap_Parent.pSprite_BG_Wheel_Transition.StartAnimation();

			pAssetMap_Parent.pSprite_BG_Wheel_Bkg.QueueFade(fTransInTimingCombined, 0f, 1f, 150f);
			
			pSprite_WheelSpin.QueueFade(fTransInTimingCombined, 0f, 1f, 150f);
			
			for (int i = 0; i < 3; i++)
			{
				pAssetMap_Parent.pSprites_Wheel_Sym_Large[i].QueueStartAnimation(fTransInTimingCombined);  //Play the wheel animations
			}
			
			for (int i = 0; i <  10; i++)
			{
				pAssetMap_Parent.pSprites_Wheel_Sym_Anim[i].QueueStartAnimation(fTransInTimingCombined);  //Play the underlay animations
			}
			
			pAssetMap_Parent.pSprite_BG_Wheel_Overlay.QueueFade(fTransInTimingCombined, 0f, 1f, 150f);
			pAssetMap_Parent.pSprite_BG_WheelCurve_Right.QueueFade(fTransInTimingCombined, 0f, 1f, 150f);
			pAssetMap_Parent.pSprite_BG_WheelCurve_Left.QueueFade(fTransInTimingCombined, 0f, 1f, 150f);
			
			pSprite_BlackBkgTwo.QueueFade(fTransInTimingCombined, 0f, 1f, 150f);
			
			// Game layers stop being drawn once the 1000 ms fade-in has covered them.
			HydraTime.StartTimer(iTransInTiming, false, iTimerID_ShouldRenderGameLayers);
			
			//Adjust the the transin timing to make sure it's time to pull out.
			fTransInTimingCombined = this.AddWheelValues(fTransInTimingCombined, true);
			
			pSprite_BlackBkg.QueueFade(fTransInTimingCombined, 0f, 0.5f, 150f);
			
			pAssetMap_Parent.pSprite_BG_Wheel_PressToSpin.SetAnimationFlipped(false);
			pAssetMap_Parent.pSprite_BG_Wheel_PressToSpin.QueueFade(fTransInTimingCombined, 0f, 1f, 150f);
			
			pSprite_Sounds.QueuePlaySound(fTransInTimingCombined, pAssetMap_Parent.pSample_en_US_PressSpin);
			
			fTransInTimingCombined += 150;
			
			// The press-to-spin animation starts 150 ms after its fade-in begins. Once it has
			// played through, the idle loop replaces it.
			pAssetMap_Parent.pSprite_BG_Wheel_PressToSpin.QueueStartAnimation(fTransInTimingCombined);
			
			fTransInTimingCombined += continueIdleMsg;
			
			//Transition to the idle animation
			pAssetMap_Parent.pSprite_BG_Wheel_PressToSpin_Idle.QueueFade(fTransInTimingCombined, 0f, 1f, 0f);
			pAssetMap_Parent.pSprite_BG_Wheel_PressToSpin.QueueFade(fTransInTimingCombined, 1f, 0f, 0f);
			pAssetMap_Parent.pSprite_BG_Wheel_PressToSpin_Idle.QueueStartAnimation(fTransInTimingCombined);
			
			
			fTransInTimingCombined += 150;
			
			// StartTimer takes a delay, so the absolute target time is converted back to a delay.
			// Clicks are ignored until the whole reveal has finished.
			HydraTime.StartTimer(fTransInTimingCombined - HydraTime.Time, false, iTimerID_AllowClicking);
		}
		
		/// <summary>
		/// Draws without replacement. The draw fails if the pool is already empty, so call it no
		/// more than five times after Init.
		/// </summary>
		public int NextRandomSmall()   //return a random small symbol wheel value
		{
			int index = UnityEngine.Random.Range(0, iSmallSymbolIndex.Count);
			int value = iSmallSymbolIndex[index];
			iSmallSymbolIndex.RemoveAt(index);
			return value;
		}
		
		public int NextRandomLarge()   //return a random big symbol wheel value
		{
			int index = UnityEngine.Random.Range(0, iLargeSymbolIndex.Count);
			int value = iLargeSymbolIndex[index];
			iLargeSymbolIndex.RemoveAt(index);
			return value;
		}
		
		private void RandomizeSymbols()
		{
			// Bank entries are wheel slots. Adding iLargeMax maps a small index to its twin slot:
			// for example, 2 becomes 7.
			int i;
			int iLargeMax = 5;
			
			for (i = 0; i < 3; i++)    //This sets up the first 3 spots (slot 1) from our random small symbol array, ensuring there are no double small symbols on first spin
			{
				pIndex_FirstBank.Add(NextRandomSmall());
			}
			
			for (i = 0; i < 2; i++)    //This sets up 2 of the spots (slot 2) from our random small symbol array, thus ensuring there are no 3 triple symbols on second spin, and no winning symbols
			{
				pIndex_SecondBank.Add(NextRandomSmall());
			}


			// If the first spot of the first bank is the prize, the middle symbol's twin is used
			// instead, so the prize never lands twice.
			pIndex_SecondBank.Add((pIndex_FirstBank[0] != Prize_ID) ? pIndex_FirstBank[0] + iLargeMax : pIndex_FirstBank[1] + iLargeMax);   //The third spot (3rd slot) will be indentical to the first symbol off the first spin (or the middle if the 1st is the selected prize)  prevents double winning symbols
			pIndex_ThirdBank.Add((pIndex_FirstBank[2] != Prize_ID) ? pIndex_FirstBank[2] + iLargeMax : pIndex_FirstBank[1] + iLargeMax);   //The first spot (3rd slot) will be indentical to the third symbol off the first spin (or the middle if the 3rd is the selected prize)  prevents double winning symbols
			pIndex_ThirdBank.Add((pIndex_SecondBank[0] != Prize_ID) ? pIndex_SecondBank[0] + iLargeMax : pIndex_SecondBank[1] + iLargeMax);   //The second spot (3rd slot) will mirror the starting symbol from the second spin  (or the middle if the 1st is the selected prize)  prevents double winning symbols


			if (Prize_ID < iLargeMax)  //This checks if it will be setting up a small symbol wheel pull, or a large symbol wheel pull
			{
				// For a small prize, Prize_ID + 5 sits in the middle of the third bank, which is
				// where the wheel stops.
				pIndex_ThirdBank.Add(Prize_ID + iLargeMax);   //Put the winning prize in the 3rd slot as the second spot for wheel landing

				//build up an array of 3 randomly generated large symbols to set up the large symbol spin
				for (i = 0; i < 3; i++)
				{
					// Subtracting 5 turns slots 5-7 into indices 0-2 of the large-symbol sprites.
					pIndex_LargeSymbolBank.Add(NextRandomLarge() - iLargeMax);
				}
			}
			else
			{
				pIndex_ThirdBank.Add(pIndex_FirstBank[1] + iLargeMax);   //Just put the middle symbol from the 1st spin in the 3rd slot as the 2nd spot, and cycle past it.
				// The prize is taken out of the pool first, so that the two random draws below
				// cannot repeat it.
				iLargeSymbolIndex.RemoveAt(iLargeSymbolIndex.IndexOf(Prize_ID));   //remove the currently selected prize from the large array, allows us to only add it once
				
				//build an array of 3 randomly generated large symbols
				pIndex_LargeSymbolBank.Add(Prize_ID - iLargeMax);
				pIndex_LargeSymbolBank.Add(NextRandomLarge() - iLargeMax);
				pIndex_LargeSymbolBank.Add(NextRandomLarge() - iLargeMax);
			}
		}
		
		/// <summary>
		/// Maps bank entries onto the spin animation's layer numbers. A slot whose iMultiplierInts
		/// entry is above 3 uses the animated sprite, and other slots use the static one.
		/// </summary>
		private void InitWheelAnimation()    //Build up the Wheel Spin asset to represent the reveal of the wheel
		{
			RandomizeSymbols();   //Builds up our symbol banks
			
			//1st bank first slot
			pSprite_WheelSpin.GetAEComp().ReplaceLayerWithPhantomSprite(10, (pSlot_Parent.iMultiplierInts[(pIndex_FirstBank[2] > 4) ? pIndex_FirstBank[2] - 5 : pIndex_FirstBank[2]]) > 3 ? pAssetMap_Parent.pSprites_Wheel_Sym_Anim[pIndex_FirstBank[2]] : pAssetMap_Parent.pSprites_Wheel_Sym[pIndex_FirstBank[2]]);
			
			//1st bank 2nd slot
			pSprite_WheelSpin.GetAEComp().ReplaceLayerWithPhantomSprite(9, (pSlot_Parent.iMultiplierInts[(pIndex_FirstBank[1] > 4) ? pIndex_FirstBank[1] - 5 : pIndex_FirstBank[1]]) > 3 ? pAssetMap_Parent.pSprites_Wheel_Sym_Anim[pIndex_FirstBank[1]] : pAssetMap_Parent.pSprites_Wheel_Sym[pIndex_FirstBank[1]]);
			
			//1st bank 3rd slot
			pSprite_WheelSpin.GetAEComp().ReplaceLayerWithPhantomSprite(8, (pSlot_Parent.iMultiplierInts[(pIndex_FirstBank[0] > 4) ? pIndex_FirstBank[0] - 5 : pIndex_FirstBank[0]]) > 3 ? pAssetMap_Parent.pSprites_Wheel_Sym_Anim[pIndex_FirstBank[0]] : pAssetMap_Parent.pSprites_Wheel_Sym[pIndex_FirstBank[0]]);
			
			
			//2nd bank 1st slot
			pSprite_WheelSpin.GetAEComp().ReplaceLayerWithPhantomSprite(2, (pSlot_Parent.iMultiplierInts[(pIndex_SecondBank[2] > 4) ? pIndex_SecondBank[2] - 5 : pIndex_SecondBank[2]]) > 3 ? pAssetMap_Parent.pSprites_Wheel_Sym_Anim[pIndex_SecondBank[2]] : pAssetMap_Parent.pSprites_Wheel_Sym[pIndex_SecondBank[2]]);
			
			//2nd bank 2nd slot
			pSprite_WheelSpin.GetAEComp().ReplaceLayerWithPhantomSprite(1, (pSlot_Parent.iMultiplierInts[(pIndex_SecondBank[1] > 4) ? pIndex_SecondBank[1] - 5 : pIndex_SecondBank[1]]) > 3 ? pAssetMap_Parent.pSprites_Wheel_Sym_Anim[pIndex_SecondBank[1]] : pAssetMap_Parent.pSprites_Wheel_Sym[pIndex_SecondBank[1]]);
			
			//2nd bank 3rd slot
			pSprite_WheelSpin.GetAEComp().ReplaceLayerWithPhantomSprite(0, (pSlot_Parent.iMultiplierInts[(pIndex_SecondBank[0] > 4) ? pIndex_SecondBank[0] - 5 : pIndex_SecondBank[0]]) > 3 ? pAssetMap_Parent.pSprites_Wheel_Sym_Anim[pIndex_SecondBank[0]] : pAssetMap_Parent.pSprites_Wheel_Sym[pIndex_SecondBank[0]]);
			
			//3rd bank 1st slot
			pSprite_WheelSpin.GetAEComp().ReplaceLayerWithPhantomSprite(6, (pSlot_Parent.iMultiplierInts[(pIndex_ThirdBank[(iWheel_id == 0) ? 2 : 1] > 4) ? pIndex_ThirdBank[(iWheel_id == 0) ? 2 : 1] - 5 : pIndex_ThirdBank[(iWheel_id == 0) ? 2 : 1]]) > 3 ? pAssetMap_Parent.pSprites_Wheel_Sym_Anim[pIndex_ThirdBank[(iWheel_id == 0) ? 2 : 1]] : pAssetMap_Parent.pSprites_Wheel_Sym[pIndex_ThirdBank[(iWheel_id == 0) ? 2 : 1]]);
			
			//Kludge for how we're handling our large symbol wheel center
			//3rd bank 2nd slot
			pSprite_WheelSpin.GetAEComp().ReplaceLayerWithPhantomSprite(5, (pSlot_Parent.iMultiplierInts[(pIndex_ThirdBank[(iWheel_id == 0) ? 1 : 2] > 4) ? pIndex_ThirdBank[(iWheel_id == 0) ? 1 : 2] - 5 : pIndex_ThirdBank[(iWheel_id == 0) ? 1 : 2]]) > 3 ? pAssetMap_Parent.pSprites_Wheel_Sym_Anim[pIndex_ThirdBank[(iWheel_id == 0) ? 1 : 2]] : pAssetMap_Parent.pSprites_Wheel_Sym[pIndex_ThirdBank[(iWheel_id == 0) ? 1 : 2]]);
			
			//3rd bank 3rd slot
			pSprite_WheelSpin.GetAEComp().ReplaceLayerWithPhantomSprite(4, (pSlot_Parent.iMultiplierInts[(pIndex_ThirdBank[0] > 4) ? pIndex_ThirdBank[0] - 5 : pIndex_ThirdBank[0]]) > 3 ? pAssetMap_Parent.pSprites_Wheel_Sym_Anim[pIndex_ThirdBank[0]] : pAssetMap_Parent.pSprites_Wheel_Sym[pIndex_ThirdBank[0]]);
			
			
			//Set up our big symbol wheel alternatives
			pSprite_WheelSpin.GetAEComp().ReplaceLayerWithPhantomSprite(11, pAssetMap_Parent.pSprites_Wheel_Sym_Large[pIndex_LargeSymbolBank[2]]);
			// Large entry 0, which is the prize for prizes 5-7, goes to layers 7 and 13.
			pSprite_WheelSpin.GetAEComp().ReplaceLayerWithPhantomSprite(7, pAssetMap_Parent.pSprites_Wheel_Sym_Large[pIndex_LargeSymbolBank[0]]);
			pSprite_WheelSpin.GetAEComp().ReplaceLayerWithPhantomSprite(3, pAssetMap_Parent.pSprites_Wheel_Sym_Large[pIndex_LargeSymbolBank[1]]);
			
			pSprite_WheelSpin.GetAEComp().ReplaceLayerWithPhantomSprite(14, pAssetMap_Parent.pSprites_Wheel_Sym_Large_Tops[pIndex_LargeSymbolBank[2]]);
			pSprite_WheelSpin.GetAEComp().ReplaceLayerWithPhantomSprite(13, pAssetMap_Parent.pSprites_Wheel_Sym_Large_Tops[pIndex_LargeSymbolBank[0]]);
			pSprite_WheelSpin.GetAEComp().ReplaceLayerWithPhantomSprite(12, pAssetMap_Parent.pSprites_Wheel_Sym_Large_Tops[pIndex_LargeSymbolBank[1]]);
		}
		
		private void AllowClicking()
		{
			//Just sets the value that we can click the "continue" element
			bCanClick = true;
		}
		
		private void ShouldRenderGameLayers()
		{
			bShouldRenderGameLayers = false;  //Boolean to signal whether have finished transin to wheel and should not render game layers.
		}
		
		private PhantomRect GetBonusWheelRect()  //Used to grab the bonus wheel rect.  Needs to match the rect set in aftereffects so animation is correct size
		{
			return pAssetMap_Parent.pCoordLoader_MonopolyBigMoneyReel.GetRect(38);
		}
		
		public void SpinWheel()  //Start the wheel spin and queue up all the engagements to wait for hydra users to hit spin.  Method as well to skip waiting for freeform play spins.
		{
			float fTimingCombined = HydraTime.Time;          //Basic anchor for the start of the wheel.  
			// The indicator and the result sounds are timed at 88% of the spin animation, not at
			// its full length.
			float AnimationTimingPercent = 0.88f;           //when indicator ends as a percent of the wheel start time
			float fWheelSpinTiming = pSprite_WheelSpin.GetAEComp().GetAnimationDuration() * AnimationTimingPercent;
			float fWheelContinueTiming = pAssetMap_Parent.pSprite_BG_Wheel_PressToSpin.GetAEComp().GetAnimationDuration();   //What to continue to message so we can replace with pressspin
			
			//if we're not skipping the wheel spin we'll play it out
			if (bInstaSpinsEnabled == false)
			{
				pSprite_Sounds.QueuePlaySound(fTimingCombined, pAssetMap_Parent.pSample_ReelPushToStartDing);				
				//get rid of the idle press spin, show pressspin message, fade it out
				pAssetMap_Parent.pSprite_BG_Wheel_PressToSpin_Idle.SetFadeLevel(0f);
				pAssetMap_Parent.pSprite_BG_Wheel_PressToSpin_Idle.StopAnimation();
				
				pAssetMap_Parent.pSprite_BG_Wheel_PressToSpin.SetFadeLevel(1f);
				pAssetMap_Parent.pSprite_BG_Wheel_PressToSpin.SetAnimationFlipped(true);
				pAssetMap_Parent.pSprite_BG_Wheel_PressToSpin.StartAnimation();
				pAssetMap_Parent.pSprite_BG_Wheel_PressToSpin.QueueFade(fTimingCombined + fWheelContinueTiming - 100f, 1f, 0f, 100f);
				
				// The spin starts at 85% of the press-to-spin animation, so the two overlap.
				fTimingCombined += fWheelContinueTiming * 0.85f;
				pSprite_BlackBkg.QueueFade(fTimingCombined, 0.5f, 0f, 150f);
				pAssetMap_Parent.pSprite_Sounds.QueueStopSound(fTimingCombined,  pAssetMap_Parent.pSample_MBM_BigReelIntroMusic_Loop);
			
				pSprite_WheelSpin.QueueStartAnimation(fTimingCombined);   //Start the wheel animation
				
				//Wheel has started, call the play, play the accompanying audio
				pSprite_Sounds.QueuePlaySound(fTimingCombined, pSample_WheelSpin);
				pSprite_Sounds.QueuePlaySound(fTimingCombined, pAssetMap_Parent.pSample_MBM_BigReelMusicShorter);
				
				//Start off the indicator
				pAssetMap_Parent.pSprite_BG_Wheel_Indicator.StopAnimation();
				pAssetMap_Parent.pSprite_BG_Wheel_Indicator.QueueStartAnimation(fTimingCombined);
				pAssetMap_Parent.pSprite_BG_Wheel_Indicator.QueueFade(fTimingCombined, 0f, 1f, 0f);
				
				fTimingCombined += fWheelSpinTiming;
				
				//The wheel has stopped, fade out, and queue up end results text
				pSprite_Sounds.QueueStopSound(fTimingCombined, pAssetMap_Parent.pSample_MBM_BigReelMusicShorter);
				
				// Dole out end result audio
				pSprite_Sounds.QueuePlaySound(fTimingCombined, pAssetMap_Parent.pSamples_ReelEnd[UnityEngine.Random.Range(0, 3)]);
				pSprite_Sounds.QueuePlaySound(fTimingCombined + 800, pAssetMap_Parent.pSamples_WheelWinComment[UnityEngine.Random.Range(0, 11)]);
				pSprite_Sounds.QueuePlaySound(fTimingCombined + 400, pAssetMap_Parent.pSamples_CrowdCheer[UnityEngine.Random.Range(0, 3)]);
				
				
				// Set up transition off for bonus wheel
				HydraTime.StartTimer(19500f, false, iTimerID_TransOut);  
				
				//If a wheel isn't queued up, we need to get the indicator ready for transout
				if (bBonusToFollow == false)
				{
					// The transition plays 1 s before the 19.5 s trans-out. With a bonus to
					// follow, it is left alone.
					pAssetMap_Parent.pSprite_BG_Wheel_Transition.StopAnimation();
					pAssetMap_Parent.pSprite_BG_Wheel_Transition.KillParticles();
					pAssetMap_Parent.pSprite_BG_Wheel_Transition.QueueStartAnimation(HydraTime.Time + 18500);
				}
			}
			else
			{
				// Auto-spin skips every animation and pays out at once.
				TransOut();
			}
		}
		
		public void TransOut()  //queue up the cleanup (invokes the cleanup method), call out to the reel game to start the pay-line (or lack thereof).
		{
			//Once the wheel spin is finished, execute the cleanup.
			this.InitWinningLine();
			this.Exit();
		}
		
		public void Exit()
		{
			//Clean up the wheel...
			this.CleanUp(bBonusToFollow ? 800 : 0);
			pSlot_Parent.CheckPayoutStatus();
		}
		
		public void CleanUp(float fDelay)    //Fade out all the sprites objects related to the bonus wheel
		{
			float fTimingCombined = HydraTime.Time;
			fTimingCombined += fDelay;
			
			// A length of zero makes every fade below take effect at once when its queued time is
			// reached.
			float fCleanupAnimationLength = 0;
			
			bCanClick = false;
			
			// Fade out money multiplier
			for (int i = 0; i < 2; ++i)
			{
				pAssetMap_Parent.pSprites_BG_Wheel_MoneyMulti[i].QueueStopAnimation(fTimingCombined);
				pAssetMap_Parent.pSprites_BG_Wheel_MoneyMulti[i].QueueFade(fTimingCombined, pAssetMap_Parent.pSprites_BG_Wheel_MoneyMulti[i].GetFadeLevel(), 0f, fCleanupAnimationLength);
			}
			
			// Fade out continue elements
			this.QueueStopAnimationForCleanUp(fTimingCombined, pAssetMap_Parent.pSprite_BG_Wheel_PressToSpin_Idle);
			
			pAssetMap_Parent.pSprite_BG_Wheel_PressToSpin.SetAnimationFlipped(false);
			this.QueueStopAnimationForCleanUp(fTimingCombined, pAssetMap_Parent.pSprite_BG_Wheel_PressToSpin);
			
			// Fade out wheel background elements
			pAssetMap_Parent.pSprite_BG_WheelCurve_Left.QueueFade(fTimingCombined, pAssetMap_Parent.pSprite_BG_WheelCurve_Left.GetFadeLevel(), 0f, fCleanupAnimationLength);
			pAssetMap_Parent.pSprite_BG_WheelCurve_Right.QueueFade(fTimingCombined, pAssetMap_Parent.pSprite_BG_WheelCurve_Right.GetFadeLevel(), 0f, fCleanupAnimationLength);
			pAssetMap_Parent.pSprite_BG_Wheel_Overlay.QueueFade(fTimingCombined, pAssetMap_Parent.pSprite_BG_Wheel_Overlay.GetFadeLevel(), 0f, fCleanupAnimationLength);
			
			// Fade out wheel elements
			this.QueueStopAnimationForCleanUp(fTimingCombined, pAssetMap_Parent.pSprite_BG_Wheel_Indicator);
			
			pAssetMap_Parent.pSprite_BG_Wheel.QueueFade(fTimingCombined, pAssetMap_Parent.pSprite_BG_Wheel.GetFadeLevel(), 0f, fCleanupAnimationLength);
			
			// Fade out the screen dimmer
			pSprite_BlackBkg.QueueFade(fTimingCombined, pSprite_BlackBkg.GetFadeLevel(), 0f, fCleanupAnimationLength);
			
			pSprite_BlackBkgTwo.QueueFade(fTimingCombined, pSprite_BlackBkgTwo.GetFadeLevel(), 0f, fCleanupAnimationLength);
			
			pAssetMap_Parent.pSprite_BG_Wheel_Bkg.QueueFade(fTimingCombined, pAssetMap_Parent.pSprite_BG_Wheel_Bkg.GetFadeLevel(), 0f, fCleanupAnimationLength);
			
			pSprite_WheelSpin.QueueFade(fTimingCombined, pSprite_WheelSpin.GetFadeLevel(), 0f, fCleanupAnimationLength);
			
			// This just needs to happen no matter what
			pSlot_Parent.pSprite_ScreenDimmer.QueueFade(fTimingCombined, pSlot_Parent.pSprite_ScreenDimmer.GetFadeLevel(), 0f, fCleanupAnimationLength);
		}
		
		private void QueueStopAnimationForCleanUp(float fTime, PhantomSprite sprite)
		{
			// The queue is cleared first so that fades still pending from TransIn or SpinWheel
			// cannot bring the sprite back after the cleanup. Update applies the change right
			// away.
			sprite.ClearActionsQueue();
			sprite.QueueStopAnimation(fTime);
			sprite.QueueFade(fTime, sprite.GetFadeLevel(), 0f, 3000);
			sprite.Update();
		}
		
		
		//Method that polls for user input
		public void Update()
		{
			if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled == true)
			{
				// bCanClick is cleared before spinning, so one tap, or one auto-spin frame, starts
				// exactly one spin.
				if (bCanClick == true)
				{
					bCanClick = false;
					pSlot_Parent.RepopulateCashReel();
					SpinWheel();
				}
			}

			pSprite_BlackBkgTwo.Update();
			pAssetMap_Parent.pSprite_BG_Wheel_Bkg.Update();
			pAssetMap_Parent.pSprite_BG_Wheel_Indicator.Update();
			pSprite_BlackBkg.Update();
			pSprite_Sounds.Update();
			pAssetMap_Parent.pSprite_BG_Wheel_Transition.Update();
			pAssetMap_Parent.pSprite_BG_WheelCurve_Right.Update();
			pAssetMap_Parent.pSprite_BG_WheelCurve_Left.Update();
			pAssetMap_Parent.pSprite_BG_Wheel_Overlay.Update();
			for(int i=0; i < pAssetMap_Parent.pSprites_BG_Wheel_MoneyMulti.Length; i++)
			{
				pAssetMap_Parent.pSprites_BG_Wheel_MoneyMulti[i].Update();
			}
			pSprite_WheelSpin.Update();
			pAssetMap_Parent.pSprite_BG_Wheel_PressToSpin.Update();
			pAssetMap_Parent.pSprite_BG_Wheel_PressToSpin_Idle.Update();
		}

		/// <summary>
		/// Later draws cover earlier ones. The wheel's background and art come first, then the
		/// half-opaque dimmer that sits over the wheel until the spin, and the prompts come last so
		/// they stay on top.
		/// </summary>
		public void Draw()
		{
			pSprite_BlackBkgTwo.Draw();
			pAssetMap_Parent.pSprite_BG_Wheel_Bkg.Draw();
			pSprite_WheelSpin.Draw();
			pAssetMap_Parent.pSprite_BG_Wheel_Overlay.Draw();
			pAssetMap_Parent.pSprite_BG_WheelCurve_Right.Draw();
			pAssetMap_Parent.pSprite_BG_WheelCurve_Left.Draw();
			pAssetMap_Parent.pSprite_BG_Wheel_Indicator.Draw();
			for(int i=0; i < pAssetMap_Parent.pSprites_BG_Wheel_MoneyMulti.Length; i++)
			{
				pAssetMap_Parent.pSprites_BG_Wheel_MoneyMulti[i].Draw();
			}
			pSprite_BlackBkg.Draw();
			pAssetMap_Parent.pSprite_BG_Wheel_Transition.Draw();
			pAssetMap_Parent.pSprite_BG_Wheel_PressToSpin.Draw();
			pAssetMap_Parent.pSprite_BG_Wheel_PressToSpin_Idle.Draw();
		}
	}
}
