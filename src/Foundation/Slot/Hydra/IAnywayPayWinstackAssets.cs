/*
 * Adds two getters to IWinstackAssets, so an implementer must provide all twelve.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
	public interface IAnywayPayWinstackAssets : IWinstackAssets
	{
		PhantomRect[]		GetWaysRects();
		PhantomSprite		GetWaysTextSprite();
	}
}
