// Stand-in for the Unity engine's UI graphics (Graphic, Text, Image, RawImage): they keep what is set; nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		Color m_color = Color.white;

		public virtual Color color
		{
			get { return m_color; }
			set { m_color = value; }
		}

		/// <summary>
		/// This is empty because nothing is drawn; in Unity it schedules a mesh rebuild.
		/// </summary>
		public virtual void SetVerticesDirty () { }
	}

	public abstract class MaskableGraphic : Graphic
	{
	}

	public class Text : MaskableGraphic
	{
		[SerializeField] string m_Text = "";

		public virtual string text
		{
			get { return m_Text; }
			set { m_Text = value; }
		}

		public Font font { get; set; }
		public int fontSize { get; set; }
		public TextAnchor alignment { get; set; }

		public TextGenerator cachedTextGenerator
		{
			// This reports fontSize every time, unlike Unity, which reports the size that best fit
			// actually chose.
			get { return new TextGenerator { fontSizeUsedForBestFit = fontSize }; }
		}
	}

	public class TextGenerator
	{
		public int fontSizeUsedForBestFit { get; internal set; }
	}

	public class Image : MaskableGraphic
	{
		public enum Type
		{
			Simple,
			Filled
		}

		[SerializeField] float m_FillAmount = 1f;
		[SerializeField] Type m_Type;

		public Sprite sprite { get; set; }

		public Type type
		{
			get { return m_Type; }
			set { m_Type = value; }
		}

		public float fillAmount
		{
			get { return m_FillAmount; }
			set { m_FillAmount = Mathf.Clamp01(value); }
		}
	}

	public class RawImage : MaskableGraphic
	{
		public Texture texture { get; set; }
	}
}
