/*
 * Enumerates cube types. Slot is its only member, with value 0.
 */
namespace RENNOTIA.Client.QHS
{
	public enum CubeTypes
	{
		Slot
	}
}
