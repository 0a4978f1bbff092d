/*
 * Draws winning paylines by hiding the winning reel symbols and drawing animated clones in their
 * place. CreatePayline clones the first winningSymbolCount symbols of the payline and hides the
 * originals. It starts each clone's animation unless the clone's index was registered through
 * AddSymbolToNotAnimate. Draw renders only the clones. Reset makes the originals visible again,
 * stops the clones and drops them.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.PlayboyHotZoneHD 
{
	public class PlayboyHotZoneHDPaylineRenderer : HydraPaylineRenderer
	{
		/// <summary>
		/// Null until the first CreatePayline, which is why Reset checks it.
		/// </summary>
		private PhantomArrayList<HydraSymbol> pList_SymbolsInOriginalPayline;
		private PhantomArrayList<HydraSymbol> pList_SymbolsInDrawnPayline;
		
		/// <summary>
		/// Holds symbol indices that are compared with each clone's GetIndex. Entries are never
		/// removed, so an index stays excluded for the renderer's whole life.
		/// </summary>
		private PhantomArrayList<int> pList_DontAnimateTheseSymbols;
		
		public PlayboyHotZoneHDPaylineRenderer() : base((PhantomTexture)null, (PhantomTexture)null)
		{
			pList_SymbolsInDrawnPayline = new PhantomArrayList<HydraSymbol>();
			pList_DontAnimateTheseSymbols = new PhantomArrayList<int>();
		}
		
		public void AddSymbolToNotAnimate( int nSymbolIndex )
		{
			pList_DontAnimateTheseSymbols.Add( nSymbolIndex );
		}
		
		// Deletes the payline and clears the array list.
		public override void Reset()
		{
			base.Reset();
			if( pList_SymbolsInOriginalPayline != null )
			{
				for( int i = 0; i < pList_SymbolsInOriginalPayline.Size(); i++ )
					pList_SymbolsInOriginalPayline.At(i).SetVisibility(true);
			}
			
			for( int i = 0; i < pList_SymbolsInDrawnPayline.Size(); i++ )
				pList_SymbolsInDrawnPayline.At(i).StopAnimation();
			
			pList_SymbolsInDrawnPayline.Clear();
		}

		// Initializes the payline on a Winning event.
		public override void CreatePayline(WinningLineInfo payline)
		{
			base.CreatePayline(payline);
			
			pList_SymbolsInDrawnPayline.Clear();
			pList_SymbolsInOriginalPayline = payline.GetSymbolsInPayline();
			
			if( pList_SymbolsInOriginalPayline == null )
				return;
					
			//	Populate the pList_SymbolsInDrawnPayline array list with the sprites that are winning sprites.
			for( int i = 0; i < payline.winningSymbolCount; i++ )
			{
				HydraSymbol sym = pList_SymbolsInOriginalPayline.At(i).Clone(false);
				pList_SymbolsInDrawnPayline.Add( sym );
				pList_SymbolsInOriginalPayline.At(i).SetVisibility(false);
				
				if( pList_DontAnimateTheseSymbols.Contains( pList_SymbolsInDrawnPayline.At(i).GetIndex() ) )
				{
					sym.StopAnimation();
				}
				else
				{
					sym.StartAnimation(WinningLineTypes.NORMAL_PAYLINE);
				}

			}
		}
		
		// Draws the painter objects on screen.
		public override void Draw()
		{
			for (int i = 0; i < pList_SymbolsInDrawnPayline.Size(); i++)
				pList_SymbolsInDrawnPayline.At(i).Draw(null);
		}
	}
}
