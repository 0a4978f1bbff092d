namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Payline shapes written in code: a subclass fills paylines (for each reel, the window row the
	/// line crosses, from 1 at the top visible row) and paylineColors. GetPaylineShapes gives them
	/// in the reel sets' form, from 0 at the top visible row.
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
			var shapes = new int[paylines.Length][];
			for (int i = 0; i < paylines.Length; i++)
			{
				shapes[i] = new int[paylines[i].Length];
				for (int reel = 0; reel < shapes[i].Length; reel++)
				{
					shapes[i][reel] = paylines[i][reel] - 1;
				}
			}
			return shapes;
		}

		public PhantomColor[] GetPaylineColors()
		{
			return paylineColors;
		}
	}
}
