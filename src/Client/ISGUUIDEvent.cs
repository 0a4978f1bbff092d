/*
 * Event contract that exposes a single UUID string.
 */
namespace RENNOTIA.Client
{
	public interface ISGUUIDEvent
	{
		string UUID { get; }
	}
}
