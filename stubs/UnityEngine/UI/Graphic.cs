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

		public Material material { get; set; }
		public bool raycastTarget { get; set; }

		public RectTransform rectTransform
		{
			get { return transform as RectTransform; }
		}

		public virtual void SetVerticesDirty () { }
		public virtual void SetAllDirty () { }
		public void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale) { }
		public void CrossFadeColor (Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) { }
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
		public FontStyle fontStyle { get; set; }
		public TextAnchor alignment { get; set; }
		public bool supportRichText { get; set; }
		public bool resizeTextForBestFit { get; set; }
		public float lineSpacing { get; set; }

		public TextGenerator cachedTextGenerator
		{
			get { return new TextGenerator { fontSizeUsedForBestFit = fontSize }; }
		}

		public float preferredWidth
		{
			get { return m_Text.Length * fontSize / 2f; }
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
			Sliced,
			Tiled,
			Filled
		}

		public enum FillMethod
		{
			Horizontal,
			Vertical,
			Radial90,
			Radial180,
			Radial360
		}

		[SerializeField] float m_FillAmount = 1f;
		[SerializeField] Type m_Type;

		public Sprite sprite { get; set; }
		public Sprite overrideSprite { get; set; }

		public Type type
		{
			get { return m_Type; }
			set { m_Type = value; }
		}

		public FillMethod fillMethod { get; set; }
		public bool preserveAspect { get; set; }

		public float fillAmount
		{
			get { return m_FillAmount; }
			set { m_FillAmount = Mathf.Clamp01(value); }
		}

		public void SetNativeSize () { }
	}

	public class RawImage : MaskableGraphic
	{
		public Texture texture { get; set; }
		public Rect uvRect { get; set; }
	}
}
