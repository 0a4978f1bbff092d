// Stand-in for the renderer: a particle system; it emits nothing.
namespace RENNOTIA.Foundation
{
	public class NewPhantomParticleSystem : ParticleSystem
	{
		public NewPhantomParticleSystem()
		{
		}

		public NewPhantomParticleSystem(string name)
		{
		}

		public NewPhantomParticleSystem Clone()
		{
			return (NewPhantomParticleSystem)MemberwiseClone();
		}

		public void SetLoopFlag(bool loops)
		{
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
