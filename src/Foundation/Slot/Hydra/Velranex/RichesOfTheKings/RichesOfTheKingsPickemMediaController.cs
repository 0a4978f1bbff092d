/*
 * Shows a three-choice pick bonus in one of two modes, chosen in the constructor from the winning
 * prize type. Free-spin prizes give scatter mode; other prizes give bonus mode with value text.
 * The Play methods queue timed fades and animations from a given start time and return a duration.
 * Update and Draw advance and render every sprite each frame. PlayShowPicked must run before
 * PlayShowUnpicked, because it records the picked slot and whether award-all fired, and
 * PlayShowUnpicked reads both. Both methods walk the prize list with GetNext and place its entries
 * on the slots other than the picked one, in order.
 */
using UnityEngine;
using System.Collections.Generic;
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.RichesOfTheKings
{
	public class RichesOfTheKingsPickemMediaController : IPickemBonusMediaController
	{
		private const float										fStandard_FadeDuration	= 250f;
		/// <summary>
		/// Iterated with GetNext. Award-all consumes it in PlayShowPicked; otherwise
		/// PlayShowUnpicked does.
		/// </summary>
		private PhantomPickemPrizeList							ppp_PrizeList					= null;
		private PhantomPickemPrize								ppp_WinningPrize				= null;

		private RichesOfTheKingsAssetMap				 		assetMap_Game			= null;

		private List< PhantomSprite >							pListSprites_Pickem_SymGlows		= new List< PhantomSprite >();
		private List< PhantomSprite >							pListSprites_Pickem_StaticSyms		= new List< PhantomSprite >();
		private List< PhantomSprite >							pListSprites_Pickem_Fonts			= new List< PhantomSprite >();
		private List< PhantomSprite >							pListSprites_Pickem_GreyFonts		= new List< PhantomSprite >();

		private PhantomSprite									pSprite_TransitionPopUp	= null;
		private PhantomSprite									pSprite_TransitionFlash	= null;

		private PhantomSprite									pSprite_BonusPickemText	= new PhantomSprite();
		private PhantomSprite									pSprite_BonusPickemBG	= new PhantomSprite();
		private PhantomSprite									pSprite_StaticSym		= new PhantomSprite();
		private PhantomSprite									pSprite_BonusSymFont	= new PhantomSprite();
		private PhantomSprite									pSprite_SymbolGlows		= new PhantomSprite();

		private List< PhantomRect >   					 		pListRects_SymbolPickem = new List< PhantomRect >();

		private bool											bIsScatterPickem;
		private bool											m_bDoingFreeSpins;
		private bool											bAwardedAllCredits;
		/// <summary>
		/// Slot index of the pick, from 0 to 2. It is skipped when other prizes are placed.
		/// </summary>
		private int												iClickedButton;

		/// <summary>
		/// Multiplies every prize value before formatting.
		/// </summary>
		private long											m_iBetPerLine												= 1;

		public RichesOfTheKingsPickemMediaController( 
			RichesOfTheKingsAssetMap assetMap_Gamez,
			PhantomPickemPrizeList	ppp_PrizeListz,
			List< PhantomRect > 	pListRects_PickemRectz,
			long					lBetPerLine,
			PhantomPickemPrize		ppp_WinningPrizez,
			bool 					bDoingFreeSpins
		)
		{
			assetMap_Game			= assetMap_Gamez;
			ppp_PrizeList			= ppp_PrizeListz;
			ppp_WinningPrize 		= ppp_WinningPrizez;
			m_iBetPerLine 			= lBetPerLine;
			pListRects_SymbolPickem = pListRects_PickemRectz;
			m_bDoingFreeSpins		= bDoingFreeSpins;

			// Scatter mode holds only for the two free-spin prize types.
			bIsScatterPickem 		= ppp_WinningPrize.iPrizeType == RichesOfTheKingsSlotEnums.PICKEM_PRIZE_TYPE_FS_WITH_SYM_A_WILD || ppp_WinningPrize.iPrizeType == RichesOfTheKingsSlotEnums.PICKEM_PRIZE_TYPE_FS_WITH_SYM_B_WILD;

			InitPhantomSprites();
		}

		private void InitPhantomSprites()
		{
			pSprite_BonusPickemText		= assetMap_Game.CreatePickemTextSprite( bIsScatterPickem );

			// Anchored at the centre point (0.5, 0.5).
			pSprite_BonusPickemBG		= PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_Game.pAEComp_Pick_Bkg_AECompData, new PhantomPoint( 0.5f, 0.5f ), 0f  );

			pSprite_TransitionPopUp		= assetMap_Game.GetTallySprite();
			pSprite_TransitionFlash		= assetMap_Game.CreateTransitionFlashAnim( false  );
		}

		public float PlayIntro( float fTime )
		{
			// Reset so that a reused controller doesn't skip the unpicked reveal.
			bAwardedAllCredits  = false;
			pSprite_BonusPickemBG.QueueFade( fTime, 0.0f, 1.0f, fStandard_FadeDuration );
			pSprite_BonusPickemText.QueueFade( fTime, 0.0f, 1.0f, fStandard_FadeDuration );
			pSprite_BonusPickemText.QueueStartAnimation( fTime );
			
			PhantomTexture pTextureSymbol;
			if ( bIsScatterPickem )
			{
				pTextureSymbol = assetMap_Game.pTexture_ScatterSym;
			}
			else
			{
				pTextureSymbol = m_bDoingFreeSpins ? assetMap_Game.pTexture_FSSymBns : assetMap_Game.pTexture_BSSymBns;
			}

			// Symbols start fading in 500 after the background, which is the duration returned.
			fTime += 500f;

			//bonus and scatter had the same amount of ureveal syms
			for ( int iNext = 0; iNext < 3; iNext++ )
			{
				// The field is reused as scratch; each iteration builds a new sprite, and the
				// lists keep the references.
				pSprite_StaticSym = new PhantomSprite();
				pSprite_StaticSym.CreateFromPhantomTexture( pTextureSymbol );
				pSprite_StaticSym.SetMidPosition( pListRects_SymbolPickem[ iNext ].Center() );
				pSprite_StaticSym.SetFadeLevel( 0.0f );
				pSprite_StaticSym.QueueFade( fTime, 0.0f, 1.0f, fStandard_FadeDuration );
				
				pListSprites_Pickem_StaticSyms.Add( pSprite_StaticSym );

				pSprite_SymbolGlows = assetMap_Game.CreateSymbolGlowAnimSprite();
				pSprite_SymbolGlows.SetMidPosition( pListRects_SymbolPickem[ iNext ].Center() );
				pSprite_SymbolGlows.SetFadeLevel( 0.0f );
				pSprite_SymbolGlows.QueueFade( fTime, 0.0f, 1.0f, fStandard_FadeDuration );
				pSprite_SymbolGlows.QueueStartAnimation( fTime );
				
				pListSprites_Pickem_SymGlows.Add( pSprite_SymbolGlows );

				if( !bIsScatterPickem )
				{
					// Bonus mode builds two invisible, empty text sprites per slot: a normal one
					// for the picked or award-all values and a grey one for unpicked values. Both
					// are limited to the width of the payline font rect.
					pSprite_BonusSymFont = new PhantomSprite();
					pSprite_BonusSymFont.CreateFromText( string.Empty, assetMap_Game.pFont_PaylineFont );
					pSprite_BonusSymFont.SetMidPosition( pListRects_SymbolPickem[ iNext ].Center() );
					pSprite_BonusSymFont.SetDrawWithinWidth( assetMap_Game.pCoordLoader_RichesOfTheKings.GetRect( RichesOfTheKingsSlotEnums.COORDS_PaylineFontRect ).w );
					pSprite_BonusSymFont.SetFadeLevel( 0.0f );

					pListSprites_Pickem_Fonts.Add( pSprite_BonusSymFont );

					pSprite_BonusSymFont = new PhantomSprite();
					pSprite_BonusSymFont.CreateFromText( string.Empty, assetMap_Game.pFont_PaylineGreyFont );
					pSprite_BonusSymFont.SetMidPosition( pListRects_SymbolPickem[ iNext ].Center() );
					pSprite_BonusSymFont.SetDrawWithinWidth( assetMap_Game.pCoordLoader_RichesOfTheKings.GetRect( RichesOfTheKingsSlotEnums.COORDS_PaylineFontRect ).w );
					pSprite_BonusSymFont.SetFadeLevel( 0.0f );

					pListSprites_Pickem_GreyFonts.Add( pSprite_BonusSymFont );
				}
			}

			return 500f;
		}
		public float PlayActivateButtons( float fTime )
		{
			return 0f;
		}
		public float PlayShowPicked( float fTime, int iWinningID )
		{
			// The revealed prize is always the stored winning prize; iWinningID only picks the
			// slot.
			PhantomPickemPrize ppp_PickedPrize = ppp_WinningPrize;

			PhantomPoint pPoint_CurrentLocation = new PhantomPoint();			
			
			pSprite_BonusPickemText.QueueFade(fTime, 1.0f, 0.0f, fStandard_FadeDuration );
			foreach(PhantomSprite pSprite_Glow in pListSprites_Pickem_SymGlows)
			{
				pSprite_Glow.QueueFade( fTime, 1.0f, 0.0f, fStandard_FadeDuration );
			}
			
			assetMap_Game.pSample_scatter_reveal.Play();
			iClickedButton = iWinningID;

			// The position is read before the sprite is replaced, because the new sprite from the
			// asset map is placed afterwards.
			pPoint_CurrentLocation = pListSprites_Pickem_StaticSyms[ iWinningID ].GetMidPosition();

			switch ( ppp_PickedPrize.iPrizeType )
			{
			case RichesOfTheKingsSlotEnums.PICKEM_PRIZE_TYPE_FS_WITH_SYM_A_WILD:
				pListSprites_Pickem_StaticSyms[ iWinningID ] = assetMap_Game.CreateScatterRevealSymbolSprite( true );
				break;

			case RichesOfTheKingsSlotEnums.PICKEM_PRIZE_TYPE_FS_WITH_SYM_B_WILD:
				pListSprites_Pickem_StaticSyms[ iWinningID ] = assetMap_Game.CreateScatterRevealSymbolSprite( false );
				break;

			case RichesOfTheKingsSlotEnums.PICKEM_PRIZE_TYPE_CREDITS:
				pListSprites_Pickem_StaticSyms[ iWinningID ] = assetMap_Game.CreateBonusRevealSymbolSprite( false, m_bDoingFreeSpins );
				pListSprites_Pickem_Fonts[ iWinningID ].SetText( sAmountIntoString( ppp_PickedPrize.iPrizeValue ) );
				pListSprites_Pickem_Fonts[ iWinningID ].QueueFade( fTime, 0.0f, 1.0f, fStandard_FadeDuration );
				break;

			// Award-all also reveals every other slot in the normal font and uses up the prize
			// list.
			case RichesOfTheKingsSlotEnums.PICKEM_PRIZE_TYPE_AWARD_ALL_CREDITS:
				bAwardedAllCredits = true;
				pListSprites_Pickem_StaticSyms[ iWinningID ] = assetMap_Game.CreateBonusRevealSymbolSprite( true, m_bDoingFreeSpins );
				pListSprites_Pickem_Fonts[ iWinningID ].SetText( sAmountIntoString( ppp_PickedPrize.iPrizeValue ) );
				pListSprites_Pickem_Fonts[ iWinningID ].QueueFade( fTime, 0.0f, 1.0f, fStandard_FadeDuration );

				//Everything gets fixed, no rects to pass around! Just iterate.
				int iNext = 0;

				//First, we assign the winning symbol.
				
				pListSprites_Pickem_StaticSyms[ iWinningID ].SetMidPosition( pPoint_CurrentLocation );
				pListSprites_Pickem_StaticSyms[ iWinningID ].StartAnimation();

				//Now iterate all others
				ppp_PickedPrize = ppp_PrizeList.GetNext();
				while( ppp_PickedPrize != null )
				{
					Debug.Log( "Prize" );
					// Example: with slot 1 clicked, the first prize goes to slot 0, iNext moves
					// from 1 to 2, and the second prize goes to slot 2.
					if ( iNext == iClickedButton )
					{
						iNext++;
					}

					pPoint_CurrentLocation = pListSprites_Pickem_StaticSyms[ iNext ].GetMidPosition();
					pListSprites_Pickem_StaticSyms[ iNext ] = assetMap_Game.CreateBonusRevealSymbolSprite( false, m_bDoingFreeSpins );
					pListSprites_Pickem_Fonts[ iNext ].SetText( sAmountIntoString( ppp_PickedPrize.iPrizeValue ) );
					pListSprites_Pickem_Fonts[ iNext ].QueueFade( fTime, 0.0f, 1.0f, fStandard_FadeDuration );
					pListSprites_Pickem_StaticSyms[ iNext ].SetMidPosition( pPoint_CurrentLocation );
					iNext++;

					ppp_PickedPrize = ppp_PrizeList.GetNext();
				}

				return 4000f;	//This is long as hell!
			}

			// The award-all path returns earlier and so never reaches this shared placement.
			pListSprites_Pickem_StaticSyms[ iWinningID ].SetMidPosition( pPoint_CurrentLocation );
			pListSprites_Pickem_StaticSyms[ iWinningID ].StartAnimation();

			return 4000f;
		}
		public float PlayShowUnpicked( float fTime )
		{
			//Everything gets fixed, no rects to pass around! Just iterate.
			int iNext = 0;
			Debug.Log( "Play" );
			PhantomPickemPrize pPrize = new PhantomPickemPrize();
			PhantomPoint lastLocation = new PhantomPoint();

			// Award-all already revealed every slot, so nothing is left to show.
			if ( bAwardedAllCredits )
			{
				return 0f;
			}

			//Now iterate all others
			pPrize = ppp_PrizeList.GetNext();
			while( pPrize != null )
			{
				Debug.Log( "Prize" );
				if ( iNext == iClickedButton )
				{
					iNext++;
				}

				lastLocation = pListSprites_Pickem_StaticSyms[ iNext ].GetMidPosition();

				// Unpicked prizes use the grey symbol variants and the grey font list.
				switch( pPrize.iPrizeType )
				{
				case RichesOfTheKingsSlotEnums.PICKEM_PRIZE_TYPE_FS_WITH_SYM_A_WILD:
					pListSprites_Pickem_StaticSyms[ iNext ] = assetMap_Game.CreateScatterRevealGreySymbolSprite( true );
					break;
				case RichesOfTheKingsSlotEnums.PICKEM_PRIZE_TYPE_FS_WITH_SYM_B_WILD:
					pListSprites_Pickem_StaticSyms[ iNext ] = assetMap_Game.CreateScatterRevealGreySymbolSprite( false );
					break;
				case RichesOfTheKingsSlotEnums.PICKEM_PRIZE_TYPE_CREDITS:
					pListSprites_Pickem_StaticSyms[ iNext ] = assetMap_Game.CreateBonusGreySymbolSprite( false );
					pListSprites_Pickem_GreyFonts[ iNext ].SetText( sAmountIntoString( pPrize.iPrizeValue ) );
					pListSprites_Pickem_GreyFonts[ iNext ].QueueFade( fTime, 0.0f, 1.0f, fStandard_FadeDuration );
					break;
				case RichesOfTheKingsSlotEnums.PICKEM_PRIZE_TYPE_AWARD_ALL_CREDITS:
					pListSprites_Pickem_StaticSyms[ iNext ] = assetMap_Game.CreateBonusGreySymbolSprite( true );
					pListSprites_Pickem_GreyFonts[ iNext ].SetText( sAmountIntoString( pPrize.iPrizeValue ) );
					pListSprites_Pickem_GreyFonts[ iNext ].QueueFade( fTime, 0.0f, 1.0f, fStandard_FadeDuration );
					break;
				}

				pListSprites_Pickem_StaticSyms[ iNext ].SetMidPosition( lastLocation );
				iNext++;

				pPrize = ppp_PrizeList.GetNext();
			}
			return 3000f;
		}

		private string sAmountIntoString( long lValue )
		{
			return HydraUtil.GetMoneyStringFromPennies(  lValue * m_iBetPerLine, true, m_iBetPerLine >= 100, false, 1 );
		}

		public float PlayOutro( float fTime )
		{
			// Scatter mode: the flash starts at fTime, the popup 500 later, and the background and
			// symbol fades 1250 after fTime. That offset matches the returned 1250.
			if ( bIsScatterPickem )
			{
				// The tally tile is chosen by A versus B wild.
				bool valueOne = ppp_WinningPrize.iPrizeType == RichesOfTheKingsSlotEnums.PICKEM_PRIZE_TYPE_FS_WITH_SYM_A_WILD;
				assetMap_Game.SetTallySpriteTile( valueOne, false  );
				assetMap_Game.pSample_transition1.Play();
				pSprite_TransitionFlash.QueueFade( fTime, 0.0f, 1.0f, 0f );
				pSprite_TransitionFlash.QueueStartAnimation( fTime );

				fTime += 500f;
				
				pSprite_TransitionPopUp.QueueFade( fTime, 0.0f, 1.0f, 0f );

				fTime += 750f;
			}
			
			pSprite_BonusPickemBG.QueueFade( fTime, 1.0f, 0.0f, fStandard_FadeDuration );
			
			// Cleared grey fonts stop being updated and drawn, so they vanish at once. Normal
			// fonts stay and are exposed by GetListOfWinningFontSprites.
			pListSprites_Pickem_GreyFonts.Clear();
			foreach(PhantomSprite pSprite_StaticSym in pListSprites_Pickem_StaticSyms)
			{
				pSprite_StaticSym.QueueFade( fTime, 1.0f, 0.0f, fStandard_FadeDuration );
			}

			return 1250f;
		}

		/// <summary>
		/// Uses HydraTime.Time instead of a passed time; zero-length fades hide both transition
		/// sprites at once.
		/// </summary>
		public void SetTransitionGraphicsToFadeOut()
		{
			float currentTime = HydraTime.Time;
			pSprite_TransitionPopUp.QueueFade( currentTime, 1.0f, 0.0f, 0f );
			pSprite_TransitionFlash.QueueFade( currentTime, 1.0f, 0.0f, 0f );
		}
		public float PlayPayAndLeave( float fTime )
		{
			WipeOutAllLists();
			return 0f;
		}
		
		/// <summary>
		/// The rect list is the same instance passed to the constructor, so clearing it also
		/// empties the caller's list. The normal font list is kept.
		/// </summary>
		private void WipeOutAllLists()
		{
			pListSprites_Pickem_SymGlows.Clear();
			pListSprites_Pickem_StaticSyms.Clear();
			pListSprites_Pickem_GreyFonts.Clear();

			pListRects_SymbolPickem.Clear();
		}

		public void DeInit()
		{
		}

		public bool ShouldPickAgain( int iWinningID )
		{
			return false;
		}

		/// <summary>
		/// Clears only glows and symbols; fonts and rects remain.
		/// </summary>
		public void ResetGFX()
		{
			pListSprites_Pickem_SymGlows.Clear();
			pListSprites_Pickem_StaticSyms.Clear();
		}

		public void Update()
		{
			pSprite_BonusPickemBG.Update();
			pSprite_BonusPickemText.Update();

			pSprite_TransitionFlash.Update();
			pSprite_TransitionPopUp.Update();
			
			foreach(PhantomSprite pSprite_Glow in pListSprites_Pickem_SymGlows)
			{
				pSprite_Glow.Update();
			}
			foreach(PhantomSprite pSprite_StaticSym in pListSprites_Pickem_StaticSyms)
			{
				pSprite_StaticSym.Update();
			}
			foreach(PhantomSprite pSprite_Font in pListSprites_Pickem_Fonts)
			{
				pSprite_Font.Update();
			}
			foreach(PhantomSprite pSprite_GreyFont in pListSprites_Pickem_GreyFonts)
			{
				pSprite_GreyFont.Update();
			}
		}

		/// <summary>
		/// Background first, then glows, symbols and fonts, then the title text, with the flash and
		/// popup drawn on top.
		/// </summary>
		public void Draw()
		{
			pSprite_BonusPickemBG.Draw();

			foreach(PhantomSprite pSprite_Glow in pListSprites_Pickem_SymGlows)
			{
				pSprite_Glow.Draw();
			}
			foreach(PhantomSprite pSprite_StaticSym in pListSprites_Pickem_StaticSyms)
			{
				pSprite_StaticSym.Draw();
			}
			foreach(PhantomSprite pSprite_Font in pListSprites_Pickem_Fonts)
			{
				pSprite_Font.Draw();
			}
			foreach(PhantomSprite pSprite_GreyFont in pListSprites_Pickem_GreyFonts)
			{
				pSprite_GreyFont.Draw();
			}
			pSprite_BonusPickemText.Draw();

			pSprite_TransitionFlash.Draw();
			pSprite_TransitionPopUp.Draw();
		}

		/// <summary>
		/// Returns the live list, not a copy.
		/// </summary>
		public List< PhantomSprite > GetListOfWinningFontSprites()
		{
			return pListSprites_Pickem_Fonts;
		}
	}
}
