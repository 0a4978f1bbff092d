/*
 * Draws the winning-payline highlights: pulsing light markers at positions read from the asset
 * map's coordinate loader, plus a wild overlay animation on each wild symbol in a win. The
 * constructor reads all marker positions once, so the asset map's coordinate loader must already
 * be loaded when it runs. CreatePayline appends sprites to one shared list, Draw advances and
 * draws every sprite in that list each call, and Reset empties it. Sprites from successive
 * CreatePayline calls pile up until Reset is called.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MoonGoddess
{
    using RENNOTIA.Foundation.Slot.Hydra;
    public class MoonGoddessPaylineRenderer : HydraPaylineRenderer
    {
        private MoonGoddessAssetMap assetMap_MoonGoddess;

        protected PhantomArrayList<PhantomSprite> pSpriteList_Markers = new PhantomArrayList<PhantomSprite>();

        /// <summary>
        /// paylineMarkers[line][column] holds which of the three lights (0 to 2) in that column to
        /// use, and markerCoords[column][light] holds that light's center.
        /// </summary>
        private int[][] paylineMarkers;
        private PhantomPoint[][] markerCoords;

        public MoonGoddessPaylineRenderer(MoonGoddessAssetMap assetMap, int[][] markers) : base((PhantomTexture)null, (PhantomTexture)null)
        {
            assetMap_MoonGoddess = assetMap;
            paylineMarkers = markers;

            InitMarkerCoords();
        }

        private void InitMarkerCoords()
        {
            // Four columns of three lights each; for example, column 0 takes the centers of
            // Light1A_Rect, Light1B_Rect and Light1C_Rect as lights 0, 1 and 2.
            markerCoords = new PhantomPoint[4][];
            for(int i = 0; i < 4; i++)
            {
                markerCoords[i] = new PhantomPoint[3];
                markerCoords[i][0] = assetMap_MoonGoddess.cl_MoonGoddess.GetRect("Light" + (i + 1) + "A_Rect").Center();
                markerCoords[i][1] = assetMap_MoonGoddess.cl_MoonGoddess.GetRect("Light" + (i + 1) + "B_Rect").Center();
                markerCoords[i][2] = assetMap_MoonGoddess.cl_MoonGoddess.GetRect("Light" + (i + 1) + "C_Rect").Center();
            }
        }

        /// <summary>
        /// creates a sprite that pulses and fades out
        /// </summary>
        /// <returns>The marker.</returns>
        /// <param name="markerTexture">Marker texture.</param>
        private PhantomSprite CreateMarker(PhantomTexture markerTexture, PhantomPoint midPoint)
        {
            var pSprite = new PhantomSprite();
            // Four 250 ms fades queued back to back from the current time (in, out, in, out) give
            // two pulses over 1000 ms and leave the sprite invisible.
            float fCurrentTimeMS = PhantomUtil.PhantomGetTimeMS();

            pSprite.CreateFromPhantomTexture(markerTexture);
            pSprite.SetMidPosition(midPoint);
            pSprite.QueueFade(fCurrentTimeMS, 0.0f, 1.0f, 250.0f);
            fCurrentTimeMS += 250.0f;
            pSprite.QueueFade(fCurrentTimeMS, 1.0f, 0.0f, 250.0f);
            fCurrentTimeMS += 250.0f;
            pSprite.QueueFade(fCurrentTimeMS, 0.0f, 1.0f, 250.0f);
            fCurrentTimeMS += 250.0f;
            pSprite.QueueFade(fCurrentTimeMS, 1.0f, 0.0f, 250.0f);

            return pSprite;
        }

        /// <summary>
        /// creates a wild animation sprite to highlight one of the wilds
        /// </summary>
        /// <returns>The wild animation.</returns>
        /// <param name="anim">Animation.</param>
        private PhantomSprite CreateWildAnim(AnimatingTileMap anim, PhantomPoint midPoint)
        {
            var pSprite = new PhantomSprite();
            float fCurrentTimeMS = PhantomUtil.PhantomGetTimeMS();

            pSprite.CreateFromAnimatingTileMap(anim);
            pSprite.SetMidPosition(midPoint);
            // A zero-length fade makes the overlay fully visible at once, and its animation starts
            // at the same moment.
            pSprite.QueueFade(fCurrentTimeMS, 0.0f, 1.0f, 0.0f);
            pSprite.QueueStartAnimation(fCurrentTimeMS);

            return pSprite;
        }

        public override void CreatePayline(WinningLineInfo payline)
        {
            // A normal payline uses marker texture 0 ("RedLight"), and any other line type uses
            // texture 1 ("OrangeLight").
            bool dualLineMarker = payline.winningLineType != WinningLineTypes.NORMAL_PAYLINE;
            PhantomTexture markerTexture = assetMap_MoonGoddess.pTextures_PaylineMarker[dualLineMarker ? 1 : 0];

            if (!dualLineMarker)
            {
                // A normal line gets one marker per column for all but the last winning symbol;
                // for example, five winning symbols put markers in columns 0 to 3, one for each of
                // the four marker columns.
                for (int i = 0; i < payline.winningSymbolCount - 1; i++)
                {
                    pSpriteList_Markers.Add(CreateMarker(markerTexture, markerCoords[i][paylineMarkers[payline.paylineIndex][i]]));
                }
            }

            PhantomArrayList<HydraSymbol> symbols = payline.GetSymbolsInPayline();
            if (symbols != null)
            {
                for (int i = 0; i < payline.winningSymbolCount; i++)
                {
                    HydraSymbol symbol = symbols.At(i);
                    if (dualLineMarker && i < markerCoords.Length)
                    {
                        SlotSymbolPosition pos = payline.symbolsOfInterest.At(i);
                        int linePositionMarkerRow;
                        // Symbol row 3 maps to marker row 0, row 2 to 1, and any other row to 2.
                        // That row, not the payline index, selects the paylineMarkers entry for
                        // columns i and i + 1.
                        if (pos.row == 3)
                        {
                            linePositionMarkerRow = 0;
                        }
                        else if (pos.row == 2)
                        {
                            linePositionMarkerRow = 1;
                        }
                        else
                        {
                            linePositionMarkerRow = 2;
                        }
                        pSpriteList_Markers.Add(CreateMarker(markerTexture, markerCoords[i][paylineMarkers[linePositionMarkerRow][i]]));
                        // Uses column i + 1, which with four marker columns exists only while i is
                        // below 3.
                        if (i + 1 < markerCoords.Length)
                        {
                            pSpriteList_Markers.Add(CreateMarker(markerTexture, markerCoords[i+1][paylineMarkers[linePositionMarkerRow][i+1]]));
                        }
                    }

                    // A wild gets the overlay centered on the symbol itself, whatever the line
                    // type.
                    if (symbol.SymbolIsWild())
                    {
                        pSpriteList_Markers.Add(CreateWildAnim(assetMap_MoonGoddess.pAnim_WildOverlay, symbol.GetMidPosition()));
                    }
                }
            }
        }

        public override void Draw()
        {
            for (int i = 0; i < pSpriteList_Markers.Size(); i++)
            {
                // Update runs before Draw so queued fades and animation frames advance before the
                // sprite is drawn.
                pSpriteList_Markers.At(i).Update();
                pSpriteList_Markers.At(i).Draw();
            }
        }

        public override void Reset()
        {
            // Sprites leave the list only here.
            pSpriteList_Markers.Clear();
        }
    }
}
