/*
 * Exposes the referrer as a raw string and as a URL-safe string.
 */
using System;

namespace RENNOTIA.Client.QHS
{
	public interface IQHSReferrerService : IDisposable, ISGLogging, ISGService
	{
		string Referrer{ get; }
		string ReferrerURLSafe { get; }
	}
}
