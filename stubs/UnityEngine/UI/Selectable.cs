// Stand-in for the Unity engine's UI controls (Selectable, Button, Toggle, InputField, ScrollRect, Scrollbar, CanvasScaler): state and events; the host's click presses a button or flips a toggle.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Selectable : UIBehaviour
	{
		[SerializeField] bool m_Interactable = true;

		public bool interactable
		{
			get { return m_Interactable; }
			set { m_Interactable = value; }
		}

		[SerializeField] Graphic m_TargetGraphic;

		public Graphic targetGraphic
		{
			get { return m_TargetGraphic; }
			set { m_TargetGraphic = value; }
		}

		public Image image
		{
			get { return targetGraphic as Image; }
			set { targetGraphic = value; }
		}

		public virtual bool IsInteractable ()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				CanvasGroup group = t.GetComponent<CanvasGroup>();
				if (group != null && !group.interactable) return false;
			}
			return m_Interactable && IsActive();
		}

		public virtual void Select () { }
	}

	public class Button : Selectable, IPointerClickHandler
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent { }

		[SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

		public ButtonClickedEvent onClick
		{
			get { return m_OnClick; }
			set { m_OnClick = value; }
		}

		public virtual void OnPointerClick (PointerEventData eventData)
		{
			if (IsInteractable()) m_OnClick.Invoke();
		}
	}

	public class ToggleGroup : UIBehaviour
	{
		public bool allowSwitchOff { get; set; }

		public IEnumerable<Toggle> ActiveToggles ()
		{
			return FindObjectsOfType<Toggle>().Where(t => t.group == this && t.isOn);
		}

		public void SetAllTogglesOff ()
		{
			foreach (Toggle t in ActiveToggles().ToArray()) t.isOn = false;
		}
	}

	public class Toggle : Selectable, IPointerClickHandler
	{
		[Serializable]
		public class ToggleEvent : UnityEvent<bool> { }

		[SerializeField] bool m_IsOn;
		[SerializeField] ToggleEvent m_OnValueChanged = new ToggleEvent();
		[SerializeField] ToggleGroup m_Group;

		public ToggleEvent onValueChanged
		{
			get { return m_OnValueChanged; }
			set { m_OnValueChanged = value; }
		}

		public ToggleGroup group
		{
			get { return m_Group; }
			set { m_Group = value; }
		}

		public Graphic graphic { get; set; }

		public bool isOn
		{
			get { return m_IsOn; }
			set
			{
				if (m_IsOn == value) return;
				if (value && m_Group != null) m_Group.SetAllTogglesOff();
				m_IsOn = value;
				m_OnValueChanged.Invoke(value);
			}
		}

		public virtual void OnPointerClick (PointerEventData eventData)
		{
			if (IsInteractable() && !(m_IsOn && m_Group != null && !m_Group.allowSwitchOff)) isOn = !isOn;
		}
	}

	public class InputField : Selectable
	{
		[Serializable]
		public class SubmitEvent : UnityEvent<string> { }

		[Serializable]
		public class OnChangeEvent : UnityEvent<string> { }

		public enum ContentType
		{
			Standard,
			Autocorrected,
			IntegerNumber,
			DecimalNumber,
			Alphanumeric,
			Name,
			EmailAddress,
			Password,
			Pin,
			Custom
		}

		[SerializeField] string m_Text = "";
		[SerializeField] SubmitEvent m_OnEndEdit = new SubmitEvent();
		[SerializeField] OnChangeEvent m_OnValueChange = new OnChangeEvent();

		[SerializeField] Text m_TextComponent;
		[SerializeField] Graphic m_Placeholder;

		public Text textComponent
		{
			get { return m_TextComponent; }
			set { m_TextComponent = value; }
		}

		public Graphic placeholder
		{
			get { return m_Placeholder; }
			set { m_Placeholder = value; }
		}

		public int characterLimit { get; set; }
		public ContentType contentType { get; set; }
		public bool isFocused { get { return false; } }

		public string text
		{
			get { return m_Text; }
			set
			{
				m_Text = value ?? "";
				if (textComponent != null) textComponent.text = m_Text;
				m_OnValueChange.Invoke(m_Text);
			}
		}

		public SubmitEvent onEndEdit
		{
			get { return m_OnEndEdit; }
			set { m_OnEndEdit = value; }
		}

		public OnChangeEvent onValueChange
		{
			get { return m_OnValueChange; }
			set { m_OnValueChange = value; }
		}

		public OnChangeEvent onValueChanged
		{
			get { return m_OnValueChange; }
			set { m_OnValueChange = value; }
		}

		/// <summary>The host types into the field: the text changes, then editing ends.</summary>
		public void Type (string value)
		{
			text = value;
			m_OnEndEdit.Invoke(m_Text);
		}

		public void ActivateInputField () { }
		public void DeactivateInputField () { }
	}

	public class Scrollbar : Selectable
	{
		[Serializable]
		public class ScrollEvent : UnityEvent<float> { }

		public float value { get; set; }
		public float size { get; set; }
		public ScrollEvent onValueChanged { get; set; }

		public Scrollbar ()
		{
			onValueChanged = new ScrollEvent();
		}
	}

	public class ScrollRect : UIBehaviour
	{
		[Serializable]
		public class ScrollRectEvent : UnityEvent<Vector2> { }

		public RectTransform content { get; set; }
		public bool horizontal { get; set; }
		public bool vertical { get; set; }
		public Vector2 normalizedPosition { get; set; }
		public float horizontalNormalizedPosition { get; set; }
		public float verticalNormalizedPosition { get; set; }
		public Scrollbar horizontalScrollbar { get; set; }
		public Scrollbar verticalScrollbar { get; set; }
		public ScrollRectEvent onValueChanged { get; set; }

		public ScrollRect ()
		{
			onValueChanged = new ScrollRectEvent();
		}

		public void StopMovement () { }
	}

	public class CanvasScaler : UIBehaviour
	{
		public enum ScaleMode
		{
			ConstantPixelSize,
			ScaleWithScreenSize,
			ConstantPhysicalSize
		}

		public enum ScreenMatchMode
		{
			MatchWidthOrHeight,
			Expand,
			Shrink
		}

		public ScaleMode uiScaleMode { get; set; }
		public ScreenMatchMode screenMatchMode { get; set; }
		public Vector2 referenceResolution { get; set; }
		public float matchWidthOrHeight { get; set; }
		public float scaleFactor { get; set; }
	}

	public abstract class BaseVertexEffect : UIBehaviour
	{
		public Graphic graphic
		{
			get { return GetComponent<Graphic>(); }
		}

		public abstract void ModifyVertices (List<UIVertex> verts);
	}
}
