/*
 * Renders progress as an Image fill, copying each displayed value into fillAmount, so values are
 * expected in the 0..1 range.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.Events;

namespace RENNOTIA.Client.QHS
{
	class QHSProgressableImage : QHSProgressable 
	{
		private Image m_image;

		protected Image Image
		{
			get { return m_image; }
			private set { m_image = value; }
		}

		public Color Color
		{
			get { return Image.color; }
			set { Image.color = value; }
		}

		protected override float DisplayedValue
		{
			set
			{
				base.DisplayedValue = value;
				Image.fillAmount = value;
			}
		}

		protected override void Awake()
		{
			base.Awake();
			Image = GetComponent<Image>();
			// Awake throws unless the Image uses Filled mode, since fillAmount only drives a
			// Filled image.
			if (Image.type != Image.Type.Filled)
			{
				throw new Exception(GetType().Name + " must include an Image component set to filled mode in order to be used!");
			}
			base.Awake();
		}
	}
}
