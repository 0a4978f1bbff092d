// Stand-in for the Unity engine's asset types: text assets hold their text; fonts, sprites, textures, sounds and materials are blank placeholders.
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

	public class Material : Object
	{
		public Color color { get; set; }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public Texture2D (int width, int height, TextureFormat format, bool mipmap, bool linear = false) : this(width, height)
		{
		}

		public FilterMode filterMode { get; set; }

		public bool LoadImage (byte[] data)
		{
			return data != null && data.Length > 0;
		}

		public void Apply ()
		{
		}
	}

	public enum FilterMode
	{
		Point,
		Bilinear,
		Trilinear
	}

	public enum TextureFormat
	{
		ARGB4444 = 2,
		ARGB32 = 5,
		RGBA32 = 4,
		RGB24 = 3
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; internal set; }
		public Rect rect { get; internal set; }

		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect };
		}
	}

	public class AudioClip : Object
	{
		public float length { get; internal set; }
	}
}
