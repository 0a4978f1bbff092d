/*
 * Gives a view access to its Canvas and CanvasScaler, which RequireComponent ensures are present.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client
{
    [RequireComponent(typeof (Canvas))]
    [RequireComponent(typeof (CanvasScaler))]
    public class SGUICanvasView : SGUIView<SGUICanvasViewModel>
    {
        protected Canvas Canvas { get; private set; }
        protected CanvasScaler Scaler { get; private set; }

        protected override void Awake()
        {
            base.Awake();

            // These are looked up after base.Awake, so they are still null while the base runs.
            Canvas = GetComponent<Canvas>();
            Scaler = GetComponent<CanvasScaler>();
        }
    }
}
