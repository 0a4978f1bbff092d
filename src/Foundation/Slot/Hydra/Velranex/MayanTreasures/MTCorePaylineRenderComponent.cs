/*
 * Base for payline render parts that draw either over or under the reel symbols. A flag that
 * starts true picks which of the two public draw calls forwards to the subclass's Draw, and the
 * other call then does nothing.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures
{
	public abstract class MTCorePaylineRenderComponent : MTCoreIPaylineRenderComponent
	{
		//Display related variables;
		private bool isOverlayGraphic = true;
		
		protected MTCorePaylineRenderComponent() {}

		public bool IsOverlay ()
		{
			return isOverlayGraphic;
		}
		
		public void SetAsOverlay ()
		{
			isOverlayGraphic = true;
		}
		
		public void SetAsUnderlay ()
		{
			isOverlayGraphic = false;
		}
		
		public void DrawUnderSymbols()
		{
			if (!isOverlayGraphic)
				Draw();
		}
		
		public void DrawOverSymbols()
		{
			if (isOverlayGraphic)
				Draw();
		}
		
		public abstract void Create (WinningLineInfo payline);
		
		public abstract void Reset ();
		
		public abstract void Initalize ();
		
		protected abstract void Draw ();
	}
}
