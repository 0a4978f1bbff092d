/*
 * A Unity UI button that plays its required ClickSound component's sound on every click.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
    [RequireComponent(typeof(ClickSound))]
    public class QHSButton : Button
    {
        private void Awake()
        {
            ClickSound sound = GetComponent<ClickSound>();
            onClick.AddListener(sound.PlaySound);
        }
    }
}
