// Stand-in for the renderer: the dashboard a game draws itself (meters and buttons); it draws nothing.
namespace RENNOTIA.Foundation.Slot.Hydra
{
	public class HydraDashboard
	{
		public void SetEnableDashboard(bool enabled)
		{
		}

		public void Draw()
		{
		}
	}
}
