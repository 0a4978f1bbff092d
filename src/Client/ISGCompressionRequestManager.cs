/*
 * An internal hook through which compression requests report completion and work tied to a stream
 * can be cancelled.
 */
using System.IO;

namespace RENNOTIA.Client 
{
	internal interface ISGCompressionRequestManager
	{
		void Cancel(Stream str);
		void OnComplete(ISGCompressionRequest request);
	}
}
