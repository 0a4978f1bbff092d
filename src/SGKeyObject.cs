using Newtonsoft.Json;

namespace RENNOTIA
{
	/// <summary>
	/// Base of the values of an SGKeyObjects container. Each concrete type names its key with a
	/// JsonObject attribute Id (see SGKeyObjectsConverter).
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public abstract class SGKeyObject
	{
	}
}
