// Stand-in for the Unity engine's WWW: real HTTP through HttpClient (GET without a body, POST with one); the answer as text, bytes, asset bundle or blank art.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static HttpClient s_client = new HttpClient();
		CancellationTokenSource m_cancel = new CancellationTokenSource();
		volatile bool m_done;
		byte[] m_bytes = new byte[0];

		public WWW (string url) : this(url, null, null)
		{
		}

		public WWW (string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
			if (postData != null) request.Content = new ByteArrayContent(postData);
			if (headers != null)
			{
				foreach (KeyValuePair<string, string> header in headers)
				{
					if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value) && request.Content != null) request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
				}
			}
			Send(request);
		}

		async void Send (HttpRequestMessage request)
		{
			try
			{
				using (HttpResponseMessage response = await s_client.SendAsync(request, m_cancel.Token))
				{
					m_bytes = await response.Content.ReadAsByteArrayAsync();
					if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
			m_done = true;
		}

		public string url { get; private set; }
		public string error { get; private set; }

		public bool isDone
		{
			get { return m_done; }
		}

		public float progress
		{
			get { return m_done ? 1f : 0f; }
		}

		public byte[] bytes
		{
			get { return m_bytes; }
		}

		public string text
		{
			get { return Encoding.UTF8.GetString(m_bytes); }
		}

		public AssetBundle assetBundle
		{
			get { return AssetBundle.CreateFromBytes(m_bytes); }
		}

		public Texture2D texture
		{
			get { return new Texture2D(1, 1); }
		}

		public AudioClip audioClip
		{
			get { return new AudioClip(); }
		}

		public void LoadImageIntoTexture (Texture2D texture)
		{
		}

		public void Dispose ()
		{
			m_cancel.Cancel();
		}

		public static string EscapeURL (string s)
		{
			return WebUtility.UrlEncode(s);
		}

		public static string UnEscapeURL (string s)
		{
			return WebUtility.UrlDecode(s);
		}
	}

	public sealed class WWWForm
	{
	}
}
