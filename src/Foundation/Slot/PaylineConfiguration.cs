namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Payline shapes written in code: a subclass fills paylines (for each reel, the window row the
	/// line crosses, from 1 at the top visible row) and paylineColors, as the reel sets take them.
	/// </summary>
	public abstract class PaylineConfiguration
	{
		protected int[][] paylines;
		protected PhantomColor[] paylineColors;

		protected PaylineConfiguration()
		{
			SetPaylineShapes();
			SetPaylineColors();
		}

		protected abstract void SetPaylineShapes();

		protected abstract void SetPaylineColors();

		public int[][] GetPaylineShapes()
		{
			return paylines;
		}

		public PhantomColor[] GetPaylineColors()
		{
			return paylineColors;
		}
	}
}
