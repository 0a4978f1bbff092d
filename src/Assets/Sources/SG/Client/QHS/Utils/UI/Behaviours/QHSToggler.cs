/*
 * Shows one of two buttons to stand for a boolean state, and flips that state when the visible
 * button is clicked. The On button is visible while the state is true, so clicking it sets false
 * and reveals Off, and the reverse. onToggle reports the new state only when it actually changes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using RENNOTIA.Client.QHS;

namespace Assets.Sources.SG.Client.QHS.Utils.UI.Behaviours
{
	public class QHSToggler : QHSMonoBehaviour
	{
		[SerializeField][Header("Buttons and default state")]
		protected Button On;
		[SerializeField]
		protected Button Off;
		[SerializeField]
		[Tooltip("The default state of the Toggler.")]
		protected bool DefaultState;
		[SerializeField][Header("Optional")]
		protected string toggleName;
		[SerializeField][Header("Events")]
		protected ToggleEvent onToggle;

		[System.Serializable]
		protected class ToggleEvent : UnityEvent<bool> { }


		private bool mState;

		public string ToggleName
		{
			get { return toggleName; }
			set { toggleName = value; }
		}

		protected void Start()
		{
			On.onClick.AddListener(OnOnClicked);
			Off.onClick.AddListener(OnOffClicked);

			// DefaultState is read only here, so SetDefault changes the initial state only if it
			// is called before Start. This assignment never fires onToggle.
			mState = DefaultState;
			Show();
		}

		protected void SetState(bool newState)
		{
			bool triggerEvent = (newState != mState);
			mState = newState;
			if (triggerEvent) 
			{
				onToggle.Invoke(mState);
			}
		}

		protected void Show()
		{
			Off.gameObject.SetActive(!mState);
			On.gameObject.SetActive(mState);
		}

		protected void OnOnClicked()
		{
			SetState(false);
			Show();
		}

		protected void OnOffClicked()
		{
			SetState(true);
			Show();
		}

		public void SetDefault(bool def)
		{
			DefaultState = def;
		}

		public static void SetDefault(Component comp, bool val)
		{
			comp.GetComponent<QHSToggler>().SetDefault(val);
		}
	}
}
