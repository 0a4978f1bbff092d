/*
 * Fixes the generic property-changed event to uint as a concrete, non-generic type.
 */
namespace RENNOTIA
{
	public class SGUIntPropertyChangedEvent : SGPropertyChangedEvent<uint>
	{
	}
}
