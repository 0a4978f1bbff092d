using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
	/// <summary>
	/// This sound is attached with the play sound method for the button
	/// 
	/// </summary>

	[RequireComponent(typeof(Button))]
	public class ButtonClickSound : ClickSound
	{
		// Use this for initialization
		void Start()
		{
			// The listener is added in Start, so the sound plays on every click of the required
			// Button.
			GetComponent<Button>().onClick.AddListener(() =>
			{
				PlaySound();
			}
			);
		}
	}
}
