// Stand-in for the download server (CDN): builds the bundles from assets/, compresses them as the client's compression services read them, and lists them in the asset manifest.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using K4os.Compression.LZ4;
using K4os.Compression.LZ4.Streams;
using Newtonsoft.Json.Linq;
using SharpCompress.Compressors.LZMA;

namespace RENNOTIA.Server
{
	/// <summary>
	/// Bundle sources, each a bundle named "name" at version "v":
	/// assets/Bundles/Client/name.v/ and assets/Bundles/Slots/name.v/, a folder whose files are the
	/// bundle's assets (file name without extension = asset name; a .json file is a view document or
	/// JSON text, any other file is text); and the bundles a build ships, already built:
	/// assets/Resources/AssetBundles/Client/name.unity3d.v.bytes and .../Slots/name.v.bytes.
	/// A bundle file is a JSON object of named assets (the engine stand-in's AssetBundle).
	/// Client bundles are served at AssetBundles2/Client/platform[/branch]/name.unity3d.v.lz4 (LZ4
	/// frames), slot bundles at AssetBundles2/Slots/target/name.v.7z (LZMA: 5 property bytes, the
	/// 8-byte size, the stream).
	/// </summary>
	public class Downloads
	{
		private class Bundle
		{
			public string Name;
			public int Version;
			public bool Slot;
			public byte[] Bytes;
			public JObject Assets;
			public byte[] Lz4;
			public byte[] Lzma;
		}

		private readonly List<Bundle> m_bundles = new List<Bundle>();
		private readonly Dictionary<string, int> m_served = new Dictionary<string, int>();

		public Downloads(string assets)
		{
			foreach (bool slot in new[] { false, true })
			{
				string kind = slot ? "Slots" : "Client";
				string folder = Path.Combine(assets, "Bundles", kind);
				if (Directory.Exists(folder))
				{
					foreach (string dir in Directory.GetDirectories(folder).OrderBy(x => x, StringComparer.Ordinal))
					{
						JObject bundle = new JObject();
						foreach (string file in Directory.GetFiles(dir).OrderBy(x => x, StringComparer.Ordinal))
						{
							string text = File.ReadAllText(file);
							bundle[Path.GetFileNameWithoutExtension(file)] = Path.GetExtension(file) == ".json" ? JToken.Parse(text) : new JValue(text);
						}
						Add(Path.GetFileName(dir), slot, Encoding.UTF8.GetBytes(bundle.ToString()));
					}
				}
				string shipped = Path.Combine(assets, "Resources", "AssetBundles", kind);
				if (Directory.Exists(shipped))
				{
					foreach (string file in Directory.GetFiles(shipped, "*.bytes").OrderBy(x => x, StringComparer.Ordinal))
					{
						Add(Path.GetFileNameWithoutExtension(file).Replace(".unity3d", ""), slot, File.ReadAllBytes(file));
					}
				}
			}
			Manifest = BuildManifest();
		}

		/// <summary>
		/// The manifest in the shape SGAssetServiceManifest reads: revision, client bundles "cb" (name,
		/// version, size, assets with their sizes), slot bundles "sb". The revision changes whenever a
		/// bundle is added, removed or changes version.
		/// </summary>
		public JObject Manifest { get; private set; }

		/// <summary>
		/// How many times the bundle file of that name has been served.
		/// </summary>
		public int Served(string bundle)
		{
			lock (m_served)
			{
				int count;
				return m_served.TryGetValue(bundle, out count) ? count : 0;
			}
		}

		/// <summary>
		/// Answers AssetBundles2/... with the compressed bundle file; false for any other path.
		/// </summary>
		public bool Serve(HttpListenerContext context, string[] path)
		{
			if (path.Length < 4 || path[0] != "AssetBundles2")
			{
				return false;
			}
			bool slot = path[1] == "Slots";
			string file = path[path.Length - 1];
			string extension = Path.GetExtension(file);
			string name = Path.GetFileNameWithoutExtension(file);
			Bundle bundle = m_bundles.FirstOrDefault(x => x.Slot == slot && (slot ? x.Name + "." + x.Version : x.Name + ".unity3d." + x.Version) == name);
			byte[] bytes = null;
			if (bundle != null && extension == ".lz4")
			{
				bytes = bundle.Lz4 ?? (bundle.Lz4 = Lz4(bundle.Bytes));
			}
			else if (bundle != null && extension == ".7z")
			{
				bytes = bundle.Lzma ?? (bundle.Lzma = Lzma(bundle.Bytes));
			}
			if (bytes == null)
			{
				context.Response.StatusCode = 404;
				context.Response.Close();
				return true;
			}
			lock (m_served)
			{
				m_served[bundle.Name] = Served(bundle.Name) + 1;
			}
			context.Response.ContentType = "application/octet-stream";
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
			return true;
		}

		private void Add(string nameAndVersion, bool slot, byte[] bytes)
		{
			int dot = nameAndVersion.LastIndexOf('.');
			m_bundles.Add(new Bundle
			{
				Name = nameAndVersion.Substring(0, dot),
				Version = int.Parse(nameAndVersion.Substring(dot + 1)),
				Slot = slot,
				Bytes = bytes,
				Assets = JObject.Parse(Encoding.UTF8.GetString(bytes))
			});
		}

		private JObject BuildManifest()
		{
			JArray client = new JArray();
			JArray slots = new JArray();
			foreach (Bundle bundle in m_bundles)
			{
				JObject entry = new JObject { { "n", bundle.Name }, { "v", bundle.Version }, { "s", bundle.Bytes.Length } };
				if (bundle.Slot)
				{
					slots.Add(entry);
					continue;
				}
				entry["a"] = new JArray(bundle.Assets.Properties().Select(x => new JObject { { "n", x.Name }, { "s", Encoding.UTF8.GetByteCount(x.Value.ToString()) } }));
				client.Add(entry);
			}
			string list = string.Join(";", m_bundles.Select(x => (x.Slot ? "s:" : "c:") + x.Name + ":" + x.Version));
			int revision;
			using (MD5 md5 = MD5.Create())
			{
				revision = BitConverter.ToInt32(md5.ComputeHash(Encoding.UTF8.GetBytes(list)), 0) & int.MaxValue;
			}
			return new JObject { { "revision", revision }, { "cb", client }, { "sb", slots } };
		}

		private static byte[] Lz4(byte[] bytes)
		{
			MemoryStream packed = new MemoryStream();
			using (Stream coder = LZ4Stream.Encode(packed, new LZ4EncoderSettings { BlockSize = 1048576, CompressionLevel = LZ4Level.L09_HC }, true))
			{
				coder.Write(bytes, 0, bytes.Length);
			}
			return packed.ToArray();
		}

		private static byte[] Lzma(byte[] bytes)
		{
			MemoryStream packed = new MemoryStream();
			MemoryStream body = new MemoryStream();
			byte[] header;
			using (LzmaStream coder = new LzmaStream(LzmaEncoderProperties.Default, false, body))
			{
				header = coder.Properties;
				coder.Write(bytes, 0, bytes.Length);
			}
			packed.Write(header, 0, 5);
			packed.Write(BitConverter.GetBytes((long)bytes.Length), 0, 8);
			byte[] stream = body.ToArray();
			packed.Write(stream, 0, stream.Length);
			return packed.ToArray();
		}
	}
}
