/*
 * Describes one server call: endpoint, timeout, retry count, headers and post body. It also
 * carries a settable response Type, a settable response object and a settable FakeJson TextAsset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client
{
	public interface ISGServerRequest : ISGAsyncRequest
	{
		string EndPoint { get; }

		float Timeout { get; }

		int Retries { get; }

		Dictionary<string, string> Header { get; }

		object PostData { get; }

		Type ResponseType { get; set; }

		ISGServerResponse Response { get; set; }

		TextAsset FakeJson { get; set; }
	}
}
