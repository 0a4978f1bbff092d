/*
 * Names three deployment environments and a generic lookup that returns one value of type T per
 * environment.
 */
namespace RENNOTIA.Client
{
	public enum SGEnvironment
	{
		/// <summary>
		/// Development is pinned to 0, so Staging is 1 and Production is 2.
		/// </summary>
		Development = 0,
		Staging,
		Production
	}

	public interface ISGEnvironmentLookup<T>
	{
		T LookupValue (SGEnvironment env);
	}
}
