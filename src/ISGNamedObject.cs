/*
 * The smallest contract for an object that exposes a read-only string Name.
 */
namespace RENNOTIA
{
	public interface ISGNamedObject
	{
		string Name { get; }
	}
}
