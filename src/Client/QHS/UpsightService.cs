/*
 * Concrete analytics events. Each one names itself through mEventName and chooses the extra data
 * object returned by CreateExtraDataClass, and some add fixed keys in FillDictionary. The support
 * events pass a support context to their base, the jackpot popup events label themselves with st1
 * to st3 keys, and the winning spin event only renames its spin-completed base.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
    public class QHSUserHelpUpSightEvent : QHSSupportUpSightEvent<QHSUpSightEventJsonData>
    {
        public QHSUserHelpUpSightEvent(QHSSupportContext context) : base(context)
        {
        }

        public override string mEventName
        {
            get { return "UserHelp"; }
        }

        /// <summary>
        /// Returns null, so this event supplies no extra data object.
        /// </summary>
        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return null;
        }
    }
    
    public class QHSWinJackpotPopupClickedEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        private string CloseShare;
        private string AmountWon;
        /// <summary>
        /// The event name is fixed once, here: closeShare true gives "JackPotWinCollect" and false
        /// gives "JackPotWinClose".
        /// </summary>
        public QHSWinJackpotPopupClickedEvent(bool closeShare, string amountWon)
        {
            if(closeShare)
            {
                CloseShare = "JackPotWinCollect";
            }
            else
            {
                CloseShare = "JackPotWinClose";
            }
            AmountWon = amountWon;
        }

        public override string mEventName
        {
            get { return CloseShare; }
        }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            // Dictionary.Add throws ArgumentException on a duplicate key, so the dictionary passed
            // in must not already contain st1, st2, st3 or v.
            dictionary.Add("st1", "loyalty");
            dictionary.Add("st2", "jackpot");
            dictionary.Add("st3", "win");
            dictionary.Add("v", AmountWon);
        }
    }
    
    public class QHSWinJackpotPopupShownEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        private string WinLose;
        /// <summary>
        /// winLose true makes st3 "win" and false makes it "lose"; the event name is
        /// "JackPotPopImpression" either way.
        /// </summary>
        public QHSWinJackpotPopupShownEvent(bool winLose)
        {
            if(winLose)
            {
                WinLose = "win";
            }
            else
            {
                WinLose = "lose";
            }
        }

        public override string mEventName
        {
            get { return "JackPotPopImpression"; }
        }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            // These keys use Add as well, so a dictionary that already holds st1, st2 or st3 makes
            // this throw.
            dictionary.Add("st1", "loyalty");
            dictionary.Add("st2", "jackpot");
            dictionary.Add("st3", WinLose);
        }
    }

    public class QHSWinningSpinCompletedUpSightEvent : QHSSpinCompletedUpSightEvent
    {
        public QHSWinningSpinCompletedUpSightEvent(QHSAnalyticsSpinCompletedData data) : base(data)
        {
        }

        /// <summary>
        /// Carries the same data as the base spin-completed event and is reported under the name
        /// "Win".
        /// </summary>
        public override string mEventName
        {
            get { return "Win"; }
        }
    }


    public class QHSZenDeskOpenTicketUpSightEvent : QHSSupportUpSightEvent<QHSZenDeskOpenTicketUpSightData>
    {
        private int ticketId;

        public QHSZenDeskOpenTicketUpSightEvent(QHSSupportContext context, int ticketId) : base(context)
        {
            // The ticket id is stored until CreateExtraDataClass builds the ticket data object
            // from it.
            this.ticketId = ticketId;
        }

        public override string mEventName
        {
            get { return "OpenTicket"; }
        }

        protected override QHSZenDeskOpenTicketUpSightData CreateExtraDataClass()
        {
            return new QHSZenDeskOpenTicketUpSightData(ticketId);
        }
    }
}
