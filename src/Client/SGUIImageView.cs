/*
 * Gives a view over a UI Image and exposes its color.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client
{
    [RequireComponent(typeof (Image))]
    public class SGUIImageView : SGUIView<SGUIImageViewModel>
    {
        protected Image Image { get; private set; }

        public Color Color { get { return Image.color; } set { Image.color = value; } }

        protected override void Awake()
        {
            // The Image is set before base.Awake, so Color works from then on.
            Image = GetComponent<Image>();

            base.Awake();
        }
    }
}
