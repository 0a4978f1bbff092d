// Stand-in for the renderer: the engine's game base, here only its cheat switch.
namespace RENNOTIA.Foundation.Slot
{
	public class PhantomGame
	{
		public static bool CONFIG_IsCheatingEnabled;
	}
}
