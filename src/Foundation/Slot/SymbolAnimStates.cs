/*
 * Symbol animation states; STOPPED is 0, the default value.
 */
namespace RENNOTIA.Foundation.Slot
{
	public enum SymbolAnimStates
	{
		STOPPED = 0,
		ANIMATING = 1,
		INVISIBLE = 2
	}
}
