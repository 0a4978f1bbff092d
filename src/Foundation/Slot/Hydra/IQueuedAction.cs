/*
 * Pairs a read-only QueuedActionTimeInfo with a method that accepts one.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
	public interface IQueuedAction
	{
		QueuedActionTimeInfo	TimeInfo { get; }
		void					QueueAction( QueuedActionTimeInfo _timeInfo );
	}
}
