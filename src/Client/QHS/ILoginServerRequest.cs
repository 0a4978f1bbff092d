/*
 * Base login request: a server request with referrer data that also exposes a read-only UUID.
 */
using RENNOTIA.Client;

namespace RENNOTIA.Client.QHS
{
	public interface ILoginServerRequest : ISGAsyncRequest, ISGServerRequest, IReferrerRequest
	{
		string UUID { get; }
	}
}
