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
			// Every CanvasGroup up to the root counts, because this stub's CanvasGroup has no
			// ignoreParentGroups, the flag at which Unity stops climbing.
			for (Transform t = transform; t != null; t = t.parent)
			{
				CanvasGroup group = t.GetComponent<CanvasGroup>();
				if (group != null && !group.interactable) return false;
			}
			return m_Interactable && IsActive();
		}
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

		public string text
		{
			get { return m_Text; }
			set
			{
				m_Text = value ?? "";
				if (textComponent != null) textComponent.text = m_Text;
				// This fires even when the text is unchanged, whereas Unity returns early when
				// given an equal value.
				m_OnValueChange.Invoke(m_Text);
			}
		}

		public SubmitEvent onEndEdit
		{
			get { return m_OnEndEdit; }
			set { m_OnEndEdit = value; }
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
	}

	public class Scrollbar : Selectable
	{
	}

	public class ScrollRect : UIBehaviour
	{
	}

	public class CanvasScaler : UIBehaviour
	{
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
