/*
 * Starts one WWW transfer per call and follows it in a coroutine on this component, polling it
 * every frame until it is done. Each public Send overload only picks how the finished WWW is read
 * (asset bundle, audio clip, bytes, text or texture) and passes that reader to the generic Send.
 * The generic Send builds the Transfer that both the caller and the coroutine hold. The aborted
 * flag on that shared Transfer is how a disposal reaches the coroutine, and SendSocket builds on
 * the bytes reader.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	/// <summary>
	/// HTTP transfer service over WWW: a post body makes it a POST, otherwise a GET. Disposing the
	/// returned handle aborts the transfer, and then no callback runs.
	/// </summary>
	public class SGWWWService : SGMonoBehaviourService, ISGWWWService
	{
		/// <summary>
		/// Shared by the caller, who sees it as IDisposable, and by DoSend, which reads the same
		/// www and aborted fields.
		/// </summary>
		class Transfer : IDisposable
		{
			public WWW www;
			public bool aborted;

			public void Dispose ()
			{
				// The flag is set before the WWW is disposed, so DoSend checks it right after its
				// wait loop and returns without calling onError or onSuccess.
				aborted = true;
				www.Dispose();
			}
		}

		IDisposable Send<T> (string url, byte[] post, Dictionary<string, string> header, Func<WWW, T> result, UnityAction<T> onSuccess, UnityAction<float> onProgress, UnityAction<Exception> onError)
		{
			Transfer transfer = new Transfer { www = new WWW(url, post, header) };
			// StartCoroutine runs DoSend up to its first yield before returning, so onProgress can
			// already be called once before Send returns the handle.
			StartCoroutine(DoSend(transfer, result, onSuccess, onProgress, onError));
			return transfer;
		}

		IEnumerator DoSend<T> (Transfer transfer, Func<WWW, T> result, UnityAction<T> onSuccess, UnityAction<float> onProgress, UnityAction<Exception> onError)
		{
			// Progress is reported once per frame, including a first call before any data has
			// arrived; yielding null resumes on the next frame.
			while (!transfer.www.isDone) {
				if (onProgress != null) {
					onProgress(transfer.www.progress);
				}
				yield return null;
			}
			if (transfer.aborted) {
				yield break;
			}
			// A non-empty error string counts as failure, and the message is prefixed with the URL
			// so callers can tell transfers apart.
			if (!string.IsNullOrEmpty(transfer.www.error)) {
				if (onError != null) {
					onError(new SGException(transfer.www.url + ": " + transfer.www.error));
				}
			} else {
				// On success a final 1 is reported before onSuccess, so a progress display
				// completes before the content is handed on.
				if (onProgress != null) {
					onProgress(1f);
				}
				if (onSuccess != null) {
					// The reader runs only on success, so a failed transfer never touches
					// assetBundle, texture or the other typed results.
					onSuccess(result(transfer.www));
				}
			}
		}

		/// <summary>
		/// The overloads differ only in the type of onSuccess, so a call must pass a typed
		/// onSuccess, or a typed null, for the compiler to pick one.
		/// </summary>
		public IDisposable Send (string url, byte[] post = null, Dictionary<string, string> header = null, UnityAction<AssetBundle> onSuccess = null, UnityAction<float> onProgress = null, UnityAction<Exception> onError = null)
		{
			return Send(url, post, header, www => www.assetBundle, onSuccess, onProgress, onError);
		}

		public IDisposable Send (string url, byte[] post = null, Dictionary<string, string> header = null, UnityAction<AudioClip> onSuccess = null, UnityAction<float> onProgress = null, UnityAction<Exception> onError = null)
		{
			return Send(url, post, header, www => www.audioClip, onSuccess, onProgress, onError);
		}

		public IDisposable Send (string url, byte[] post = null, Dictionary<string, string> header = null, UnityAction<byte[]> onSuccess = null, UnityAction<float> onProgress = null, UnityAction<Exception> onError = null)
		{
			return Send(url, post, header, www => www.bytes, onSuccess, onProgress, onError);
		}

		public IDisposable Send (string url, byte[] post = null, Dictionary<string, string> header = null, UnityAction<string> onSuccess = null, UnityAction<float> onProgress = null, UnityAction<Exception> onError = null)
		{
			return Send(url, post, header, www => www.text, onSuccess, onProgress, onError);
		}

		public IDisposable Send (string url, byte[] post = null, Dictionary<string, string> header = null, UnityAction<Texture2D> onSuccess = null, UnityAction<float> onProgress = null, UnityAction<Exception> onError = null)
		{
			return Send(url, post, header, www => www.texture, onSuccess, onProgress, onError);
		}

		/// <summary>
		/// The reply is written into destStream. A progress handler that answers false aborts the
		/// transfer.
		/// </summary>
		public IDisposable SendSocket (Stream destStream, string url, byte[] post = null, Dictionary<string, string> header = null,
			UnityAction<Stream> onSuccess = null, OnSocketProgress onProgress = null, UnityAction<Exception> onError = null)
		{
			Transfer transfer = null;
			// The first progress call comes inside Send, before this assignment, so transfer can
			// still be null there.
			transfer = (Transfer)Send(url, post, header, www => www.bytes,
				delegate(byte[] content) {
					// The whole reply is written in one call once the transfer ends, at the
					// stream's current position; the stream is neither rewound nor closed.
					destStream.Write(content, 0, content.Length);
					if (onSuccess != null) {
						onSuccess(destStream);
					}
				},
				delegate(float progress) {
					// A false answer during that first synchronous call cannot abort, because
					// transfer is still null; later false answers dispose the transfer.
					if (onProgress != null && !onProgress(progress) && transfer != null) {
						transfer.Dispose();
					}
				},
				onError);
			return transfer;
		}
	}
}
