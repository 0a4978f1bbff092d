/*
 * Minimal server response contract: an IsOk flag and a Feature payload of type SGKeyObjects.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client
{
	public interface ISGServerResponse
	{
		bool IsOk { get; }

		SGKeyObjects Feature { get; }
	}
}
