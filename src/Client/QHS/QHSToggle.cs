/*
 * A Unity UI toggle that plays its required ClickSound component's sound on every value change, on
 * or off.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
    [RequireComponent(typeof(ClickSound))]
    public class QHSToggle : Toggle
    {
        private void Start()
        {
            ClickSound clickSoundComponent = GetComponent<ClickSound>();
            onValueChanged.AddListener((value) => { clickSoundComponent.PlaySound();} );
        }
    }
}
