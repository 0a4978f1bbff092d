/*
 * Declares web downloads. The five Send overloads differ only in the result type their onSuccess
 * receives: AssetBundle, AudioClip, byte array, string or Texture2D. SendSocket writes its
 * response into a Stream that the caller supplies, and every call returns an IDisposable.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using RENNOTIA.Foundation;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Progress callback for SendSocket. It returns a bool, unlike the UnityAction&lt;float&gt;
	/// that Send uses.
	/// </summary>
	public delegate bool OnSocketProgress (float progress);
	
	public interface ISGWWWService : IDisposable, ISGLogging, ISGMonoBehaviourService
	{
		/// <summary>
		/// Every argument after url has a default, so Send(url) alone matches all five overloads
		/// and does not compile. Pass onSuccess as a variable or cast of one UnityAction type, such
		/// as UnityAction&lt;string&gt;, to select the overload.
		/// </summary>
		IDisposable Send(string url, byte[] post = null, Dictionary<string, string> header = null, UnityAction<AssetBundle> onSuccess = null, UnityAction<float> onProgress = null, UnityAction<Exception> onError = null);
		
		IDisposable Send(string url, byte[] post = null, Dictionary<string, string> header = null, UnityAction<AudioClip> onSuccess = null, UnityAction<float> onProgress = null, UnityAction<Exception> onError = null);
		
		IDisposable Send(string url, byte[] post = null, Dictionary<string, string> header = null, UnityAction<byte[]> onSuccess = null, UnityAction<float> onProgress = null, UnityAction<Exception> onError = null);
		
		IDisposable Send(string url, byte[] post = null, Dictionary<string, string> header = null, UnityAction<string> onSuccess = null, UnityAction<float> onProgress = null, UnityAction<Exception> onError = null);
		
		IDisposable Send(string url, byte[] post = null, Dictionary<string, string> header = null, UnityAction<Texture2D> onSuccess = null, UnityAction<float> onProgress = null, UnityAction<Exception> onError = null);

		/// <summary>
		/// Takes the destination stream from the caller rather than handing back a result object.
		/// Progress is reported through OnSocketProgress, and onSuccess receives a Stream.
		/// </summary>
		IDisposable SendSocket (Stream destStream, string url, byte[] post = null, Dictionary<string, string> header = null,
			UnityAction<Stream> onSuccess = null, OnSocketProgress onProgress = null, UnityAction<Exception> onError = null);
	}
}
