/*
 * Game reel set whose reel lookup casts the stored reel to this game's reel type, giving null for
 * any other type.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class CashWaveHDHydraReelSet : HydraReelSet
    {

        public CashWaveHDHydraReelSet() : base()
        {
        }

        public override HydraSlotReel GetReel( int iReelID)
        {
            return pListReels[iReelID] as CashWaveHDHydraSlotReel;
        }

    }
}
