// Stand-in for the Unity engine's WWW: real HTTP through HttpClient (GET without a body, POST with one); the answer as text, bytes, asset bundle or blank art.
using System;
using System.Collections.Generic;
using System.Linq;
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

		public WWW (string url, byte[] postData) : this(url, postData, null)
		{
		}

		public WWW (string url, WWWForm form) : this(url, form.data, form.headers)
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
					responseHeaders = response.Headers.Concat(response.Content.Headers).ToDictionary(h => h.Key.ToUpperInvariant(), h => string.Join(",", h.Value));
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
		public Dictionary<string, string> responseHeaders { get; private set; }

		public bool isDone
		{
			get { return m_done; }
		}

		public float progress
		{
			get { return m_done ? 1f : 0f; }
		}

		public float uploadProgress
		{
			get { return m_done ? 1f : 0f; }
		}

		public int bytesDownloaded
		{
			get { return m_bytes.Length; }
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
		List<string> m_fields = new List<string>();

		public Dictionary<string, string> headers
		{
			get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
		}

		public byte[] data
		{
			get { return Encoding.UTF8.GetBytes(string.Join("&", m_fields)); }
		}

		public void AddField (string fieldName, string value)
		{
			m_fields.Add(WWW.EscapeURL(fieldName) + "=" + WWW.EscapeURL(value));
		}

		public void AddField (string fieldName, int i)
		{
			AddField(fieldName, i.ToString());
		}
	}
}
