/*
 * Draws a reel's symbols through a fixed clip rectangle passed in at construction, instead of the
 * per-layer rect. RenderSymbols places each symbol at its slot position plus the reel's current
 * scroll offset, sets the fade alpha, and draws only the symbols that belong to the requested
 * layer. It still works out the scaled clip rect and stores it back into the base fields.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.EmeraldFallsHD {
    public class EmeraldFallsHDHydraSlotReel : HydraSlotReel {

        private PhantomRect pRect_HackedClipRect;

        public EmeraldFallsHDHydraSlotReel(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn, PhantomRect hackedClipRect) : base(id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn) {
            pRect_HackedClipRect = hackedClipRect;
        }

        public override void RenderSymbols(bool bSecondLayer) {
            int i = 0;
            float cx = 0.0f;
            float cy = 0.0f;

			RenderTransform expandedRenderTrans = renderTrans_Symbols;

            for (i = 0; i < slotSymbolTypes.Length; i++) {
                // While the reel is OFF, every symbol is skipped, so nothing is drawn and the clip
                // rect fields keep their old values.
                if (iFadeState == ReelFadeStates.OFF) {
                    continue;
                }
                if(!bFadingControlledByRenderTransform) {
                    if (iFadeState == ReelFadeStates.FADE_IN) {
                        // Alpha is the elapsed fade time divided by the fade length; for example,
                        // 250 ms into a 500 ms fade gives 0.5. Fade-out uses one minus that value,
                        // and the result is then clamped to the range 0 to 1.
                        expandedRenderTrans.color.a = (PhantomUtil.PhantomGetTimeMS() - fFadeTimer) / fFadeLength;
                    }
                    else if (iFadeState == ReelFadeStates.FADE_OUT) {
                        expandedRenderTrans.color.a = 1.0f - (PhantomUtil.PhantomGetTimeMS() - fFadeTimer) / fFadeLength;
                    }
                    else {
                        expandedRenderTrans.color.a = 1.0f;
                    }

                    if (expandedRenderTrans.color.a > 1.0f) {
                        expandedRenderTrans.color.a = 1.0f;
                    }
                    else if (expandedRenderTrans.color.a < 0.0f) {
                        expandedRenderTrans.color.a = 0.0f;
                    }
                }

                PhantomPoint pOg = GetSymbolMidPosition(i);
                cx = pOg.x;
                // fCurrentYOffset moves every symbol down or up by the reel's current scroll
                // amount.
                cy = pOg.y + fCurrentYOffset;
                PhantomRect tempClipRect = (bSecondLayer) ? prSecondLayerClipRect_Stored : prClipRect_Stored;

				//We don't want to scale the clipRect if we aren't also directing people to scale the symbols as well
				if(renderTrans_Symbols.globalScale != 1.0f || renderTrans_Symbols.xScale != 1.0f || renderTrans_Symbols.yScale != 1.0f) {
					if(bIsClipRectTiedToGlobalScale) {
						tempClipRect = PhantomUtil.GetGlobalScaledRect(tempClipRect, pPoint_CenterPointMinPos, renderTrans_Symbols.globalScale);
						if(renderTrans_Symbols.xScale != 1.0f) {
							tempClipRect = PhantomUtil.GetXScaledRect(tempClipRect, pPoint_CenterPointMinPos, renderTrans_Symbols.xScale);
						}

						if(renderTrans_Symbols.yScale != 1.0f) {
							tempClipRect = PhantomUtil.GetYScaledRect(tempClipRect, pPoint_CenterPointMinPos, renderTrans_Symbols.yScale);
						}
					}
				} 

                slotSymbols[i].SetMidPosition(new PhantomPoint(cx, cy));
                // Drawing is clipped by pRect_HackedClipRect, not by tempClipRect, and the clip is
                // unset after each symbol.
                DrawUtils.SetClipRect(pRect_HackedClipRect);
                if (slotSymbols[i].DoesSymbolRenderOnSecondLayer() == bSecondLayer) {
                    slotSymbols[i].Draw(expandedRenderTrans);
                }
                DrawUtils.UnSetClipRect();

                // tempClipRect is written back to the field for the requested layer on every pass
                // of the loop.
                if (bSecondLayer) {
                    prSecondLayerClipRect = tempClipRect;
                }
                else {
                    prClipRect = tempClipRect;
                }
            }
        }
    }
}
