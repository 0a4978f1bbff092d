using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
	/// <summary>
	/// enabled when the click on button or other elements 
	/// </summary>
	public class ClickSound : QHSMonoBehaviour
	{
		public void PlaySound()
		{
			// Every caller plays the same named clip, "ButtonPress".
			Client.Audio.Play("ButtonPress", false);
		}
	} //class 

} //namespace
