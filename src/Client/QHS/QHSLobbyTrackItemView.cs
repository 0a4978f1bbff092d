/*
 * Wraps one lobby track position and keeps at most one slot view parented under its container.
 * Replacing Item moves the old slot out and the new one in.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
    public class QHSLobbyTrackItemView : MonoBehaviour
    {
        #region Variables
        private QHSLobbyTrackSlotView m_item;

        [SerializeField]
        private RectTransform m_container;
        #endregion


        #region Properties
        public QHSLobbyTrackSlotView Item 
        {
            get
            {
                return m_item;
            }
            set
            {
                if (Item != null)
                {
                    // The previous slot is detached to the scene root and not destroyed, so
                    // whoever set it still owns it.
                    Item.transform.SetParent(null);
                }
                m_item = value;
                if (Item != null)
                {
                    // Passing false keeps the slot's local layout inside the container. Assigning
                    // null only detaches the current slot.
                    Item.transform.SetParent(Container, false);
                }
            }
        }

        public RectTransform Container 
        {
            get
            {
                return m_container;
            }
        }

        #endregion

        #region Methods
        #endregion
    }
}
