/*
 * Adds typed sending to the record-keeping server service. Send<U> reports through callbacks, and
 * DoSend<T> is an IEnumerator to yield on in a coroutine. Both take optional headers and progress
 * and error callbacks, and both return a response type constrained to ISGServerResponse.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RENNOTIA.Client;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.QHS
{
	public interface IQHSServerService : IDisposable, ISGLogging, ISGServerService
	{
		void Send<U>(ISGServerRequest request, Dictionary<string, string> header = null, UnityAction<U> onSuccess = null, UnityAction<float> onProgress = null, UnityAction<Exception> onError = null) where U : class, ISGServerResponse;
		IEnumerator DoSend<T>( ISGServerRequest request, Dictionary<string, string> header = null, UnityAction<T> onSuccess = null, UnityAction<float> onProgress = null, UnityAction<Exception> onError = null) where T : class, ISGServerResponse;
	}
}
