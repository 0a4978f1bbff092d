// Stand-in for the renderer: the dashboard a game draws itself (meters and buttons); it keeps whether it is enabled and draws nothing.
namespace RENNOTIA.Foundation.Slot.Hydra
{
	public class HydraDashboard
	{
		bool m_enabled = true;

		public void SetEnableDashboard(bool enabled)
		{
			m_enabled = enabled;
		}

		public void Draw()
		{
		}
	}
}
