/*
 * Slot symbol that carries one persistent underlay sprite drawn beneath it and kept centred on it.
 * Draw updates and draws the underlay before the base symbol draws, so the symbol appears on top
 * of it. SetMidPosition re-centres the underlay on midPosition after the base call. Cloning builds
 * a fresh symbol from the same index, animation and size, runs the base copy, and then gives the
 * new symbol this symbol's underlay sprite.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class CashWaveHDHydraSymbol : HydraSymbol
    {

        /// <summary>
        /// Starts as an empty sprite made in the constructor, so Draw and SetMidPosition have a
        /// sprite to call even if AddUnderlayPersistentSprite is never used.
        /// </summary>
        protected PhantomSprite persistentUnderlaySprite;

        public CashWaveHDHydraSymbol(int index, AnimatingTileMap animation, float width, float height) : base(index, animation, width, height)
        {
            persistentUnderlaySprite = new PhantomSprite();
        }

        public void AddUnderlayPersistentSprite(PhantomSprite pSprite)
        {
            persistentUnderlaySprite = pSprite;
        }

        public override void Draw(RenderTransform trans)
        {
            RenderUnderlaySprites();
            base.Draw(trans);
        }

        protected void RenderUnderlaySprites()
        {
            persistentUnderlaySprite.Update();
            persistentUnderlaySprite.Draw();
        }

        public override void SetMidPosition(PhantomPoint pMidPoint)
        {
            // The base call runs first; the underlay then reads midPosition after the base has
            // handled the new point.
            base.SetMidPosition(pMidPoint);
            SetMidPositionOnPersistentUnderlaySprites();
        }

        protected void SetMidPositionOnPersistentUnderlaySprites()
        {
            persistentUnderlaySprite.SetMidPosition(midPosition);
        }

        protected override HydraSymbol GetNewInstaceOfSymbolForCloning()
        {
            return new CashWaveHDHydraSymbol(iSymbolIndex, pAnimation, fSymbolWidth, fSymbolHeight);
        }

        // Take in an empty symbol and fills it with copies of data from this class
        protected override void CopyInto_Cheap(HydraSymbol pNewSymbol)
        {
            base.CopyInto_Cheap(pNewSymbol);
            // The base copy runs first, and the underlay is handed over afterwards; the cast
            // assumes the new symbol came from GetNewInstaceOfSymbolForCloning.
            CloneUnderLaySpriteList(pNewSymbol as CashWaveHDHydraSymbol);
        }

        protected void CloneUnderLaySpriteList(CashWaveHDHydraSymbol newSymbol)
        {
            newSymbol.AddUnderlayPersistentSprite(persistentUnderlaySprite);
        }
    }
}
