/*
 * Click event for the message-of-the-day popup. It reuses the impression event's title, timer and
 * popup ID, reports itself as MOTDClick, and adds the button that was pressed.
 */
using System.Collections.Generic;
using RENNOTIA.Client.QHS;

namespace Assets.Sources.SG.Client.QHS.Services.Analytics.UpSight.Events
{
    class QHSMessageOfTheDayClickUpSightEvent : QHSMessageOfTheDayImpressionUpSightEvent
    {
        private QHSMessagePopupViewController.eMessageOfTheDayButtons m_eButtons;

        public override string mEventName
        {
            get { return "MOTDClick"; }
        }

        public QHSMessageOfTheDayClickUpSightEvent(string i_title, long? i_timerTime, string i_popupId, QHSMessagePopupViewController.eMessageOfTheDayButtons i_eButtons)
            : base(i_title, i_timerTime, i_popupId)
        {
            m_eButtons = i_eButtons;
        }

        /// <summary>
        /// Overrides without calling base, so only st2 (the inherited title) and st3 (the button
        /// enum's name) come from here.
        /// </summary>
        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            dictionary.Add("st2", m_title);
            dictionary.Add("st3", m_eButtons.ToString());
        }
    }
}
