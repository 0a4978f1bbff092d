/*
 * Payline graphic built from an AnimatingTileMap. Each winning symbol gets a sprite centred on it,
 * made from either the shared map or a per-payline clone. Once all sprites for the payline exist,
 * the chosen map starts animating.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures
{
	public class MTCorePaylineRenderComponent_AnimatedSprite : MTCorePaylineRenderComponent_Graphic
	{
		public AnimatingTileMap pAnim_Main;
		protected AnimatingTileMap pAnim_Cloned;
		public bool bAutoPlayAnimation = true;

		public MTCorePaylineRenderComponent_AnimatedSprite (AnimatingTileMap pAnim_Graphic, bool autoPlay = true)
		{
			pAnim_Main = pAnim_Graphic;
			bAutoPlayAnimation = autoPlay;
		}

		public override void Initalize ()
		{
			base.Initalize ();
			
			if (pAnim_Main == null)
				throw new System.Exception("pAnim_Main == null, Make Sure there is a Graphic Set before Initalizing()");
		}
		
		protected override PhantomSprite CreateGraphic (HydraSymbol targetSymbol, int paylinePosition)
		{
			PhantomSprite temp = new PhantomSprite();
			
			// Create calls CloneGraphicForPayline before this loop runs, so with cloning on, every
			// sprite of one payline shares that payline's copy.
			if (bDoGraphicCloneEveryPayline)
				temp.CreateFromAnimatingTileMap(pAnim_Cloned);
			else
				temp.CreateFromAnimatingTileMap(pAnim_Main);
			
			temp.SetMidPosition(targetSymbol.GetMidPosition());
			
			return temp;
		}
		
		protected override void CloneGraphicForPayline ()
		{
			pAnim_Cloned = pAnim_Main.Clone();
		}
		
		protected override void FinalizePayline ()
		{
			if (bAutoPlayAnimation)
			{
				if (bDoGraphicCloneEveryPayline)
					pAnim_Cloned.StartAnimating();
				else
					pAnim_Main.StartAnimating();
			}
		}
	}
}
