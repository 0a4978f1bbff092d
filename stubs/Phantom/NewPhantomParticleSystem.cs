// Stand-in for the renderer: a particle system; it emits nothing.
namespace RENNOTIA.Foundation
{
	public class NewPhantomParticleSystem
	{
		string m_name;
		bool m_loops;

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

		public void KillAll()
		{
		}
	}
}
