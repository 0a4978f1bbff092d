/*
 * The outcome of a veto, with three values; ALLOWED is 0, the default.
 */
namespace RENNOTIA.Foundation.Slot
{
	public enum VetoResult
	{
		ALLOWED = 0,
		DENIED = 1,
		NO_LISTENERS = 2
	}
}
