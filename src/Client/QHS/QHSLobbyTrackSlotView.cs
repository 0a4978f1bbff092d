/*
 * Holds the UI parts of one lobby slot tile: rank text, coming-soon and lock overlays, jackpot
 * panel and slot head. Other code reads and toggles them through the exposed properties and
 * fields.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
    public class QHSLobbyTrackSlotView : MonoBehaviour
    {
        #region Variables
        [SerializeField]
        private Text m_rank;

        [SerializeField]
        private RectTransform m_comming_soon;

        [SerializeField]
        private RectTransform m_lock;
		#endregion
		[SerializeField]
		public RectTransform JackpotPanel;
		[SerializeField]
		public GameObject SlotHead;
        #region Properties
        public Text Rank
        {
            get
            {
                return m_rank;
            }
        }

        public RectTransform CommingSoon
        {
            get
            {
                return m_comming_soon;
            }
        }

        public RectTransform Lock
        {
            get
            {
                return m_lock;
            }
        }
        #endregion

        #region Methods
        #endregion
    }
}
