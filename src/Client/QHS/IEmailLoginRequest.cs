/*
 * Login request for email accounts. It adds a settable email, password and account id to the
 * login, server and referrer request contracts.
 */
using RENNOTIA.Client;

namespace RENNOTIA.Client.QHS
{
	public interface IEmailLoginRequest : ISGAsyncRequest, ISGServerRequest, ILoginServerRequest, IReferrerRequest
	{
		string Email { get; set; }
		string Password { get; set; }
		string AccountId{get;set;}
	}
}
