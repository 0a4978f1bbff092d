/*
 * Wraps the base service's HandleServerRequest so that a caller gets typed success, progress and
 * error callbacks. Send starts DoSend as a coroutine. DoSend attaches temporary listeners to the
 * request, hands the request on, yields until it completes or fails, and then removes every
 * listener it added.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.Events;

namespace RENNOTIA.Client.QHS
{
    public class QHSServerService : SGServerService, IQHSServerService
    {
        public void Send<U>(ISGServerRequest request, Dictionary<string, string> header, UnityAction<U> onSuccess, UnityAction<float> onProgress, UnityAction<Exception> onError) where U : class, ISGServerResponse
        {
            StartCoroutine(DoSend(request, header, onSuccess, onProgress, onError));
        }

        public IEnumerator DoSend<T>(ISGServerRequest request, Dictionary<string, string> header, UnityAction<T> onSuccess, UnityAction<float> onProgress, UnityAction<Exception> onError) where T : class, ISGServerResponse
        {
            bool done = false;

            // A request with no response type is given T, so it carries the type the caller
            // expects.
            if( request.ResponseType == null ) request.ResponseType = typeof(T);

            UnityAction resultComplete = () =>
            {
                if(onSuccess != null)
                    onSuccess(request.Response as T);

                done = true;
            };

            // This only ends the wait; the caller's onError is registered as a separate listener.
            UnityAction<Exception> resultError = (Exception e) =>
            {
                done = true;
            };

            request.OnComplete.AddListener(resultComplete);
            request.OnException.AddListener(resultError);

            if(onProgress != null)
                request.OnProgress.AddListener(onProgress);
            if(onError != null)
                request.OnException.AddListener(onError);

            HandleServerRequest(request);

            while(!done)
            {
                yield return null;
            }

            // Removing the listeners lets the same request be sent again without these callbacks
            // firing twice.
            request.OnComplete.RemoveListener(resultComplete);
            request.OnException.RemoveListener(resultError);
            
            if(onProgress != null)
                request.OnProgress.RemoveListener(onProgress);
            if(onError != null)
                request.OnException.RemoveListener(onError);
        }
	}
}
