/*
 * Entry point for a scene that opens one slot machine directly. It builds the client from its own
 * configuration asset, loads without the usual first screen, enables its clear camera, and starts
 * the loader screen for its slot id.
 */
using RENNOTIA.Client;
using RENNOTIA.Client.QHS;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client.QHS
{

    public class QHSSlotProxy : QHSMonoBehaviour
    {
        [SerializeField]
        private int m_slotId;

        [SerializeField]
        private TextAsset m_configuration;

        [SerializeField]
        private Camera m_clearCamera;

        private int SlotId
        {
            get { return m_slotId; }
        }

        private TextAsset Configuration
        {
            get { return m_configuration; }
        }

        private Camera ClearCamera
        {
            get { return m_clearCamera; }
        }

        protected override void Awake()
        {
            // Initializing before base.Awake and before Start means QHSClient.Instance is ready
            // when Start runs DoLoad.
            QHSClient.Initialize(Configuration);

            base.Awake();
        }

        protected virtual IEnumerator Start()
        {
            yield return StartCoroutine(QHSClient.Instance.DoLoad(true));

            this.ClearCamera.enabled = true;

            // The asset name comes from the id, so SlotId 7 gives "SlotLoader_7"; the same id also
            // goes to the loader in the bundle under "SlotId".
            string slotLoaderAssetName = "SlotLoader_" + SlotId;
            yield return StartCoroutine(Client.Screens.StartScreen<QHSSlotLoaderViewController>(new StartScreenParams( slotLoaderAssetName )
            {
                Bundle = new Dictionary<string, object>()
                {
                    { "SlotId", SlotId }
                }
            }));
        }
    }
}
