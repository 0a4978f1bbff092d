/*
 * Exposes two read-only integers, ID and OwnerID, for a sprite handle.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
	public interface ISpriteHandle
	{
		int ID { get; }
		int OwnerID { get; }
	}
}
