/*
 * Replaces the loading screen's text and image in Awake with the configured values, leaving each
 * component as it is when its value is empty or null.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
	public class QHSLoadingController : QHSViewController
	{
		[SerializeField]
		private string loadingText;

		[SerializeField]
		private Sprite loadingSprite;

		[SerializeField]
		private Text textComponent;

		[SerializeField]
		private Image imageComponent;

		void Awake()
		{
			if (!string.IsNullOrEmpty(loadingText))
            {
                textComponent.text = loadingText;
            }
			if (loadingSprite != null)
            {
                imageComponent.sprite = loadingSprite;
            }
		}
	}
}
