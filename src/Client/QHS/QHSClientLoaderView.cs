/*
 * View for the client loader screen, with public text slots for environment and config labels and
 * a build info object.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
    public class QHSClientLoaderView : SGUIView<QHSClientLoaderViewModel>
    {
        public Text Env;

        public Text Config;

        public GameObject BuildInfo;
    }
}
