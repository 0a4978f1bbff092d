/*
 * Declares a single parameterless action method that returns nothing.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
	public interface IReelsetMoveAction
	{
		void PerformAction();
	}
}
