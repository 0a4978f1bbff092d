/*
 * Login request that carries an account id and a signature string, on top of the login and
 * referrer request contracts.
 */
using RENNOTIA.Client;

namespace RENNOTIA.Client.QHS
{
	public interface IGuestMigrationLoginRequest : ISGAsyncRequest, ISGServerRequest, ILoginServerRequest, IReferrerRequest
	{
		string AccountId { get; set; }
		string Signature { get; set; }
	}
}
