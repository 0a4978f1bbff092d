/*
 * Server response that also carries the numeric player id that account calls return.
 */
using RENNOTIA.Client;

namespace RENNOTIA.Client.QHS
{
	public interface IAccountPlayerIdResponse : ISGServerResponse
	{
		int PlayerId { get; }
	}
}
