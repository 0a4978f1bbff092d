/*
 * Exposes one read-only ReelsetMover through the Item property.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
	public interface IReelsetMoverHandle
	{
		ReelsetMover Item { get; }
	}
}
