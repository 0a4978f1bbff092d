namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Draws the paylines and win boxes of a reel set (with the renderer stand-in, nothing is drawn).
	/// </summary>
	public class HydraPaylineRenderer
	{
		protected PhantomTexture pPaylineDrawable;
		protected PhantomTexture pPayboxDrawable;
		protected float fPaylineThickness;

		public HydraPaylineRenderer(PhantomTexture paylineDrawable, PhantomTexture payboxDrawable)
		{
			pPaylineDrawable = paylineDrawable;
			pPayboxDrawable  = payboxDrawable;
		}

		public void SetPaylineThickness(float thickness)
		{
			fPaylineThickness = thickness;
		}

		public virtual void Draw(WinningLineInfo line)
		{
		}
	}
}
