/*
 * Symbol display states; NOT_SHOWN is 0, the default value.
 */
namespace RENNOTIA.Foundation.Slot
{
	public enum SymbolStates
	{
		NOT_SHOWN = 0,
		IDLE = 1,
		ANIMATING = 2,
		HIGHLIGHTING = 3,
		FADING_OUT = 4,
		FADING_IN = 5
	}
}
