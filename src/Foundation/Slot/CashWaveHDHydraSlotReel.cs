/*
 * Game-specific slot reel that runs the shared reel setup with game symbols, then turns on stop
 * adjustment, sets its own spin speed and randomizes its starting position.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class CashWaveHDHydraSlotReel : HydraSlotReel
    {
        public CashWaveHDHydraSlotReel(int id, CashWaveHDHydraSymbol[] pListSymbolsIn, 
                                       int[] reelProbs,int visibleRowCount, PhantomRect clipRectIn) : base(id, pListSymbolsIn, 
                                                                                                           reelProbs, visibleRowCount, clipRectIn)

        {
            Init(id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn);

            bAlwaysAdjustWhenStopping = true;
            fStandardReelSpinSpeed = 0.00355f;
            // Randomizing comes last, once the symbols, the stop setting and the speed are all in
            // place.
            RandomizePosition();
        }

        public override void Init(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn)
        {
            base.Init(id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn);

            // Three visible rows, for example, give five entries, and the game symbol element type
            // means only game symbols go into this array.
            slotSymbols = new CashWaveHDHydraSymbol[visibleRowCount + 2]; //magic number 2 is for the extras above and below
        }
    }
}
