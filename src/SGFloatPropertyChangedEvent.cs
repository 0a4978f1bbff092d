/*
 * Fixes the generic property-changed event to float as a concrete, non-generic type.
 */
namespace RENNOTIA
{
	public class SGFloatPropertyChangedEvent : SGPropertyChangedEvent<float>
	{
	}
}
