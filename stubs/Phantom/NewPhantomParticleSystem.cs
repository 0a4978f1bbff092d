// Stand-in for the renderer: a particle system; it emits nothing.
namespace RENNOTIA.Foundation
{
	public class NewPhantomParticleSystem : ParticleSystem
	{
		string m_name;
		bool m_loops;

		public NewPhantomParticleSystem()
		{
		}

		public NewPhantomParticleSystem(string name)
		{
			m_name = name;
		}

		public NewPhantomParticleSystem Clone()
		{
			return (NewPhantomParticleSystem)MemberwiseClone();
		}

		public void SetLoopFlag(bool loops)
		{
			m_loops = loops;
		}

		public void Start()
		{
		}

		/// <summary>
		/// How long the particles play, in ms (the stand-in's all last a plain three seconds).
		/// </summary>
		public float GetEstimatedDuration()
		{
			return 3000f;
		}

		public void KillAll()
		{
		}

		public void RotateRectAroundPoint(PhantomRect rect, float fDegrees, PhantomPoint center, PhantomPoint[] points)
		{
		}

		public void ActivateFullOffset()
		{
		}

		public void ActivateNewStyleClipping()
		{
		}
	}
}
