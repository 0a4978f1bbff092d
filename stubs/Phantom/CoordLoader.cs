// Stand-in for the renderer: the screen coordinates of a game; every rect is a blank placeholder.
namespace RENNOTIA.Foundation
{
	public class CoordLoader
	{
		public CoordLoader(string name)
		{
		}

		public PhantomRect GetRect(int index)
		{
			return new PhantomRect();
		}

		public PhantomRect GetRect(string name)
		{
			return new PhantomRect();
		}

		public PhantomPoint GetMidPoint(int index)
		{
			return GetRect(index).Center();
		}

		public PhantomPoint GetNewMidPoint(int index)
		{
			return GetMidPoint(index);
		}

		public PhantomRect GetNewRect(int index)
		{
			return GetRect(index);
		}
	}
}
