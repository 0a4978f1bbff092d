/*
 * Lobby track that parents item views under its container and keeps a private list of them. Items
 * can only be added: no code here removes them or exposes the list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS
{
    public class QHSLobbyTrackView : MonoBehaviour
    {
        #region Variables
        [SerializeField]
        private RectTransform m_container;

        private List<QHSLobbyTrackItemView> m_items = new List<QHSLobbyTrackItemView>();

        #endregion


        #region Properties
        private List<QHSLobbyTrackItemView> Items 
        {
            get
            {
                return m_items;
            }
            set
            {
                m_items = value;
            }
        }

        protected RectTransform Container 
        {
            get
            {
                return m_container;
            }
        }
        #endregion

        #region Methods
        public void AddItem(QHSLobbyTrackItemView item)
        {
            // Passing false keeps the item's local layout, so it lines up in the container instead
            // of keeping its previous world position.
            item.transform.SetParent(Container, false);
            Items.Add(item);
        }
        #endregion
    }
}
