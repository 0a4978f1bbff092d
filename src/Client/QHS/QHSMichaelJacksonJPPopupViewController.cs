/*
 * Extends the message popup with two more analytics events. One is reported during creation, after
 * the base creation coroutine has started. The other is reported when the main button is clicked,
 * before the base handler records the click and closes the popup.
 */
using System.Collections;
using System.Collections.Generic;
using RENNOTIA.Client.QHS;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS {
    /// <summary>
    /// A popup with a single text message for the player.
    /// </summary>
    public class QHSMichaelJacksonJPPopupViewController : QHSMessagePopupViewController {

        protected override System.Collections.IEnumerator OnCreateScreen (Dictionary<string, object> bundle)
        {
            Log("QHSMichaelJacksonJPPopupViewController OnCreateScreen");
            StartCoroutine(base.OnCreateScreen(bundle));

            //notify UpSight about the popup impression
            Client.Analytics.ReportEvent(new QHSLobbyImpressionMJUpSightEvent());

            yield return null;
        }

        public override void OnMainButtonClicked()
        {
            Log("QHSMichaelJacksonJPPopupViewController OnMainButtonClicked");
            // The extra event is sent before base.OnMainButtonClicked, so it goes out before the
            // base reports its own click and closes the popup.
            Client.Analytics.ReportEvent(new QHSClickedPlayMJUpSightEvent());

            base.OnMainButtonClicked();
        }

    }
}
