// Stand-in for the renderer: the base of its particle systems.
namespace RENNOTIA.Foundation
{
	public class ParticleSystem
	{
	}
}
