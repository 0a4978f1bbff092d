/*
 * Draws the highlight for one winning payline. CreatePayline records the winning symbols, then
 * uses the payline index to pick a rotation, a particle system and an animated composition, and
 * builds one line sprite centred on the first symbol in the line. Update advances that sprite,
 * Draw paints it clipped and then the recorded symbols above it, and Reset clears the symbols and
 * hides and stops the sprite.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondWinnersHD
{
	public class DiamondWinnersHDPaylineRenderer : HydraPaylineRenderer
	{

		protected AnimatingAEComposition[] pAEComps;
		protected NewPhantomParticleSystem[] pParticles;
		protected PhantomRect pClipRect;
		protected PhantomSprite pSprite_WinLine = new PhantomSprite();
		private List<HydraSymbol> symbols_Winning = new List<HydraSymbol>();

		/// <summary>
		/// Used as is for payline 21; payline 23 adds 180 to it to point the opposite way.
		/// </summary>
		protected float fDegreeToRotateForDiagonal = 121.5f;
		public DiamondWinnersHDPaylineRenderer(AnimatingAEComposition[] pAEComps, NewPhantomParticleSystem[] pParticles, CoordLoader pCoords)
			: base(null, null)
		{
			this.pAEComps = pAEComps;
			this.pParticles = pParticles;
			// The clip starts at the corner of coordinate rect 24, reaches the right edge of rect
			// 4, and is five times rect 24's height.
			this.pClipRect = new PhantomRect(pCoords.GetRect(24).x, pCoords.GetRect(24).y, pCoords.GetRect(4).x + pCoords.GetRect(4).w - pCoords.GetRect(24).x, pCoords.GetRect(24).h * 5);
		}

		public override void CreatePayline(WinningLineInfo payline)
		{
			base.CreatePayline(payline);
			symbols_Winning.Clear ();

			// Only the first winningSymbolCount symbols are kept, and these are the ones Draw
			// paints over the line.
			for(int i = 0; i < payline.winningSymbolCount; i++)
			{
				symbols_Winning.Add(payline.GetSymbolsInPayline().At(i));
			}

			if (payline.GetSymbolsInPayline() != null && payline.GetSymbolsInPayline().Size() > 0)
			{
				HydraSymbol lSym = payline.GetSymbolsInPayline().At(0);
				float degreeToRotate = 0f;
				NewPhantomParticleSystem pParticle = new NewPhantomParticleSystem();
				AnimatingAEComposition pAEComposition = new AnimatingAEComposition();

				int iPaylineIndex = payline.paylineIndex;
				// An index of -1 returns after the symbols are recorded, so they are still drawn
				// but no new line sprite is built.
				if (iPaylineIndex == -1)
				{
					return;
				}
				else if (iPaylineIndex < 20)
				{
					// Indices 0 to 19 come in blocks of five; for example, index 7 uses particle 1
					// and composition 0 with no rotation.
					if (iPaylineIndex >= 0 && iPaylineIndex < 5)
					{
						degreeToRotate = 180f;
						pParticle = pParticles[0];
						pAEComposition = pAEComps[0];
					}
					else if (iPaylineIndex >= 5 && iPaylineIndex < 10)
					{
						degreeToRotate = 0f;
						pParticle = pParticles[1];
						pAEComposition = pAEComps[0];
					}
					else if (iPaylineIndex >= 10 && iPaylineIndex < 15)
					{
						degreeToRotate = 0f;
						pParticle = pParticles[2];
						pAEComposition = pAEComps[2];
					}
					else if (iPaylineIndex >= 15 && iPaylineIndex < 20)
					{
						degreeToRotate = 180f;
						pParticle = pParticles[3];
						pAEComposition = pAEComps[2];
					}
				}
				else if (iPaylineIndex < (int)VELRANEX_WINDOW_INFO.NUM_PAYLINES)
				{
					if (iPaylineIndex == 20)
					{
						degreeToRotate = 180f;
						pParticle = pParticles[4];
					}
					else if (iPaylineIndex == 21)
					{
						degreeToRotate = fDegreeToRotateForDiagonal;
						pParticle = pParticles[5];
					}
					else if (iPaylineIndex == 22)
					{
						degreeToRotate = 0f;
						pParticle = pParticles[6];
					}
					else if (iPaylineIndex == 23)
					{
						degreeToRotate = 180f + fDegreeToRotateForDiagonal;
						pParticle = pParticles[7];
					}

					pAEComposition = pAEComps[1];
				}

				PhantomSprite pWinLineParticle = PhantomSpriteFactory.CreateParticleSprite(pParticle, new PhantomPoint(), 1f, true, true);
				pWinLineParticle.SetMidPosition(new PhantomPoint(.5f, .5f));
				pWinLineParticle.SetFadeLevel(1f);
				pWinLineParticle.StartAnimation();
				// The particle sprite replaces layer 1 of the composition, so the particles play
				// inside the line animation.
				pAEComposition.GetLayer(1).SetReplacementSprite(pWinLineParticle);

				pSprite_WinLine.CreateFromAnimatingTileMap(pAEComposition);
				pSprite_WinLine.SetMidPosition(new PhantomPoint(.5f, .5f));
				pSprite_WinLine.SetFadeLevel(0);
				pSprite_WinLine.SetMidPosition(lSym.GetMidPosition());
				pSprite_WinLine.SetRotation(degreeToRotate);
				// The particle system is turned by the same angle around the sprite's midpoint, so
				// its motion follows the rotated line.
				pSprite_WinLine.GetAEComp().GetLayer(1).GetReplacementSprite().GetNewPhantomParticleSystem().
					RotateRectAroundPoint(null, degreeToRotate, pSprite_WinLine.GetMidPosition(), new PhantomPoint[] { pSprite_WinLine.GetMidPosition() });
				pSprite_WinLine.SetFadeLevel(1f);
				pSprite_WinLine.StartAnimation();
			}
		}

		public override void Reset()
		{
			base.Reset();
			symbols_Winning.Clear ();
			pSprite_WinLine.SetFadeLevel(0);
			pSprite_WinLine.StopAnimation();
		}

		public override void Update()
		{
			base.Update();
			pSprite_WinLine.Update();
		}

		public override void Draw()
		{
			base.Draw();
			// The clip is set only for the line sprite and removed right after, so the winning
			// symbols drawn over the line are not clipped.
			DrawUtils.SetClipRect(pClipRect);
			pSprite_WinLine.Draw();
			DrawUtils.UnSetClipRect();
			// Symbols are drawn after the line, so they appear on top of it.
			for(int i = 0; i < symbols_Winning.Count; i++)
			{
				symbols_Winning[i].Draw(null);
			}
		}
	}
}
