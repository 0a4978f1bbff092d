namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The payline renderer of the HD games.
	/// </summary>
	public class HydraPaylineRendererHD : HydraPaylineRenderer
	{
		public HydraPaylineRendererHD(PhantomTexture paylineDrawable, PhantomTexture payboxDrawable)
			: base(paylineDrawable, payboxDrawable)
		{
		}
	}
}
