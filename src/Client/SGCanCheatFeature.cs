using Newtonsoft.Json;

namespace RENNOTIA.Client
{
	/// <summary>
	/// The server's feature telling whether the cheats may be used.
	/// </summary>
	[JsonObject(Id = "can_cheat")]
	public class SGCanCheatFeature : SGKeyObject
	{
	}
}
