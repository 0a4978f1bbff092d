/*
 * Fixes the generic property-changed event to int as a concrete, non-generic type.
 */
namespace RENNOTIA
{
	public class SGIntPropertyChangedEvent : SGPropertyChangedEvent<int>
	{
	}
}
