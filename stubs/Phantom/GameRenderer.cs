// Stand-in for the renderer: the screen settings of the game's drawing.
namespace RENNOTIA.Foundation
{
	public class GameRenderer
	{
		public class ScreenSettings
		{
			/// <summary>
			/// The part of the screen a renderable draws into.
			/// </summary>
			public class SubRegion
			{
			}
		}
	}
}
