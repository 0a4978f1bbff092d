using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
    /// <summary>
    /// Plays a click sound when the toggle's value has changed.
    /// </summary>
    [RequireComponent(typeof(Toggle))]
    public class ToggleClickSound : ClickSound
    {
        private void Start()
        {
            // The listener is added in Start, so value changes before then play no sound.
            GetComponent<Toggle>().onValueChanged.AddListener((value) => { PlaySound(); });
        }
    }
}
