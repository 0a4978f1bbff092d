// Stand-in for the Unity engine's asset types: text assets hold their text; fonts, sprites, textures and sounds are blank placeholders.
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		byte[] m_bytes;

		public TextAsset ()
		{
			m_bytes = new byte[0];
		}

		public TextAsset (string name, byte[] bytes)
		{
			this.name = name;
			m_bytes = bytes;
		}

		public string text
		{
			get { return Encoding.UTF8.GetString(m_bytes); }
		}

		public byte[] bytes
		{
			get { return m_bytes; }
		}
	}

	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance (System.Type type)
		{
			ScriptableObject instance = (ScriptableObject)System.Activator.CreateInstance(type, true);
			Engine.CallOn(instance, "Awake");
			Engine.CallOn(instance, "OnEnable");
			return instance;
		}

		public static T CreateInstance<T> () where T : ScriptableObject
		{
			return (T)CreateInstance(typeof(T));
		}
	}

	public class Font : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		/// <summary>
		/// Width and height are ignored and no pixel data is held in this stub, unlike Unity, which
		/// creates a texture of that size.
		/// </summary>
		public Texture2D (int width, int height)
		{
		}

		public Texture2D (int width, int height, TextureFormat format, bool mipmap, bool linear = false) : this(width, height)
		{
		}

		public FilterMode filterMode { get; set; }
	}

	public enum FilterMode
	{
		Bilinear
	}

	public enum TextureFormat
	{
		ARGB4444 = 2
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}
}
