/*
 * A slot reel that knows which of its rows can hold a hot zone and which symbol each symbol turns
 * into when a hot zone covers it. The constructor maps every symbol to one default target, and
 * AddCustomSymbolChangeForSymbol can replace single entries afterwards.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.PlayboyHotZoneHD
{
    public class HotZoneReel : HydraSlotReel
    {
        int nFirstValidHotZoneRow;
        int nLastValidHotZoneRow;
        
        Dictionary<int, int> pDict_HotZoneSymbolChangeIndices;

        public HotZoneReel(int id,
            HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn, 
                           int firstValidHotZoneRow, int lastValidHotZoneRow, int nDefaultSymbolIndexForHotZoneChange ) : base(id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn)
        {
            nFirstValidHotZoneRow = firstValidHotZoneRow;
            nLastValidHotZoneRow = lastValidHotZoneRow;

            // Every symbol index passed in gets an entry here, so
            // ConvertSymbolIndexToHotZoneEquivalent throws KeyNotFoundException only for indices
            // not in that list.
            pDict_HotZoneSymbolChangeIndices = new Dictionary<int, int>( pListSymbolsIn.Length );
            SetupDefaultSymbolChanges( pListSymbolsIn, nDefaultSymbolIndexForHotZoneChange );
        }

        #region Accessors

        public int FirstValidHotZoneRow
        {
            get
            {
                return nFirstValidHotZoneRow;
            }
        }

        public int LastValidHotZoneRow
        {
            get
            {
                return nLastValidHotZoneRow;
            }
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Removing before Add makes this a replace, since Dictionary.Add throws on an existing
        /// key.
        /// </summary>
        public void AddCustomSymbolChangeForSymbol ( int nSymbolIndexIn, int nSymbolIndexToBecome )
        {
            if(pDict_HotZoneSymbolChangeIndices.ContainsKey(nSymbolIndexIn) )
            {
                pDict_HotZoneSymbolChangeIndices.Remove(nSymbolIndexIn);
            }

            pDict_HotZoneSymbolChangeIndices.Add(nSymbolIndexIn, nSymbolIndexToBecome);
        }

        public HydraSymbol GetHotZoneCoveredEquivalentSymbol ( HydraSymbol pSymbolIn )
        {
            int nSymbolId = ConvertSymbolIndexToHotZoneEquivalent( pSymbolIn.GetIndex() );
            
            // This will be the case for scatters, since they're at the end of the list
            if( pListSymbols[nSymbolId].GetIndex() == nSymbolId )
            {
                // Returns a clone, so changing the result leaves the reel's own symbol untouched.
                return pListSymbols[nSymbolId].Clone(false);
            }
            

            // This is the case for most symbols
            for( int i = 0; i < pListSymbols.Length; i++ )
            {
                if( pListSymbols[i].GetIndex() == nSymbolId )
                {
                    return pListSymbols[i].Clone(false);
                }
            }

            return null;
        }
        
        #endregion

        #region Virtual Overrides

        public int ConvertSymbolIndexToHotZoneEquivalent(int nSymbolIndexIn)
        {
            return pDict_HotZoneSymbolChangeIndices[nSymbolIndexIn];
        }

        public override void SetReelStopFont(PhantomFont stopFont)
        {
            base.SetReelStopFont(stopFont);

            pSprite_CheatStop.SetColor(new PhantomColor(	0.99607843f,
																			  0.6f,
																			  0.050980393f,
																			  1.0f) );
            // The cheat-stop sprite is placed on the row just above the first valid hot zone row.
            pSprite_CheatStop.SetMidPosition(GetSymbolMidPosition(FirstValidHotZoneRow - 1));
        }

        #endregion

        #region Init

        void SetupDefaultSymbolChanges(HydraSymbol[] pListSymbolsIn, int nDefaultSymbolIndexForHotZoneChange)
        {
            for( int i = 0; i < pListSymbolsIn.Length; i++ )
            {
                AddCustomSymbolChangeForSymbol(pListSymbolsIn[i].GetIndex(), nDefaultSymbolIndexForHotZoneChange );
            }
        }

        #endregion
    }
}
