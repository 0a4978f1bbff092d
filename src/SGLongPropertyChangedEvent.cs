/*
 * Fixes the generic property-changed event to long as a concrete, non-generic type.
 */
namespace RENNOTIA
{
	public class SGLongPropertyChangedEvent : SGPropertyChangedEvent<long>
	{
	}
}
