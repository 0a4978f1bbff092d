/*
 * Shows progress as the fill amount of an Image, which must be set to Filled mode.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client
{
    [RequireComponent(typeof (Image))]
    public class SGUIFilledImageProgressView : SGUIProgressView
    {
        protected Image Image { get; private set; }

        public Color Color { get { return Image.color; } set { Image.color = value; } }

        protected override float DisplayedValue
        {
            set
            {
                // The displayed value also becomes the fill amount, where 0 means empty and 1
                // means full.
                base.DisplayedValue = value;

                Image.fillAmount = value;
            }
        }

        protected override void Awake()
        {
            // The Image is fetched before base.Awake, because the DisplayedValue setter writes to
            // it.
            Image = GetComponent<Image>();

            // Throws before base.Awake, so the base never runs with an unusable image type.
            if (Image.type != Image.Type.Filled)
            {
                throw new SGException( GetType().Name +  " must include an Image component set to filled mode in order to be used!" );
            }

            base.Awake();
        }
    }
}
