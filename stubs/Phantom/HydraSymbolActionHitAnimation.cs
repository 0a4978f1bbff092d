// Stand-in for the renderer: a symbol's queued hit animation; it shows nothing and lasts its duration.
namespace RENNOTIA.Foundation.Slot
{
	public class HydraSymbolActionHitAnimation
	{
		readonly float m_fStart;
		readonly float m_fDuration;
		readonly AnimatingTileMap m_animation;

		public HydraSymbolActionHitAnimation(float fStart, float fDuration, AnimatingTileMap animation)
		{
			m_fStart    = fStart;
			m_fDuration = fDuration;
			m_animation = animation;
		}

		public bool IsComplete(float fNow)
		{
			return fNow >= m_fStart + m_fDuration;
		}
	}
}
