/*
 * Wraps another exception and reuses its message; a null inner throws.
 */
using System;

namespace RENNOTIA.Client
{
	public class SGInitClientException : Exception
	{
		public SGInitClientException (Exception inner) : base (inner.Message, inner) {

		}
	}
}
