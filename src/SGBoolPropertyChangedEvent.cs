/*
 * Fixes the generic property-changed event to bool as a concrete, non-generic type.
 */
namespace RENNOTIA
{
	public class SGBoolPropertyChangedEvent : SGPropertyChangedEvent<bool>
	{
	}
}
