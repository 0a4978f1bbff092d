/*
 * Shared logic for payline graphics built from sprites. Create walks the winning symbols of one
 * payline and lets a filter delegate skip symbols. For each kept symbol it asks the subclass for a
 * sprite, lets an action delegate queue work on it, and stores it. Draw updates and draws every
 * stored sprite until Reset clears the list. Initalize must run before Create, because it fills in
 * default delegates that Create calls without a null check.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures
{
	public abstract class MTCorePaylineRenderComponent_Graphic : MTCorePaylineRenderComponent
	{
		public bool bDoGraphicCloneEveryPayline;

		protected SymbolCheckDelegate symbolCheckFunction;
		public delegate bool SymbolCheckDelegate (int iSymbol);

		protected SpriteActionsDelegate spriteActionsFunction;
		public delegate void SpriteActionsDelegate (PhantomSprite pSprite , float fTime);

		
		protected PhantomArrayList<PhantomSprite> pList_Sprites = new PhantomArrayList<PhantomSprite>();

		protected MTCorePaylineRenderComponent_Graphic () {}

		public virtual void SetSymbolCheckingFunction (SymbolCheckDelegate symbolCheckingFunction)
		{
			symbolCheckFunction = symbolCheckingFunction;
		}
		
		public virtual void ClearSymbolCheckingFunction ()
		{
			symbolCheckFunction = delegate (int x) {return true;};
		}
		
		public virtual void SetQueueSpriteActionsFunction (SpriteActionsDelegate queueSpriteActionsFunction)
		{
			spriteActionsFunction = queueSpriteActionsFunction;
		}
		
		public virtual void ClearQueueSpriteActionsFunction ()
		{
			spriteActionsFunction = delegate (PhantomSprite x, float y) {};
		}
		
		public override void Create (WinningLineInfo payline)
		{
			PhantomArrayList<HydraSymbol> payline_symbols = payline.GetSymbolsInPayline();
			
			// With no symbols there is no clone, no sprite and no FinalizePayline call.
			if (payline_symbols == null || payline_symbols.Size() == 0)
				return;
			
			PhantomSprite temp;
			int i;
			// Every sprite of this payline receives the same time value.
			float fTime = PhantomUtil.PhantomGetTimeMS();

			if (bDoGraphicCloneEveryPayline)
				CloneGraphicForPayline();

			// Only the first winningSymbolCount symbols are considered, and i is the payline
			// position passed to CreateGraphic.
			for (i = 0; i < payline.winningSymbolCount; i++)
			{
				if (symbolCheckFunction(payline_symbols.At(i).GetIndex()) )
				{
					temp = CreateGraphic(payline_symbols.At(i), i);
					spriteActionsFunction(temp, fTime);
					pList_Sprites.Add(temp);
				}
			}
			
			FinalizePayline();
		}
		
		protected override void Draw ()
		{
			for (int i = 0; i < pList_Sprites.Size(); i++)
			{
				PhantomSprite curSprite = pList_Sprites.At(i);
				curSprite.Update();
				curSprite.Draw();
			}
		}
		
		protected abstract PhantomSprite CreateGraphic (HydraSymbol targetSymbol, int paylinePosition);
		
		protected abstract void CloneGraphicForPayline ();
		
		protected abstract void FinalizePayline ();
		
		public override void Reset ()
		{
			pList_Sprites.Clear();
		}
		
		public override void Initalize ()
		{
			if (spriteActionsFunction == null)
				ClearQueueSpriteActionsFunction();
			
			if (symbolCheckFunction == null)
				ClearSymbolCheckingFunction();
		}
	}
}
