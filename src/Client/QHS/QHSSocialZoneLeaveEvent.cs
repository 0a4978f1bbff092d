/*
 * Reports leaving the social zone. The constructor captures the remaining gift and help amounts,
 * five yes/no flags for actions taken and an impression Guid. CreateExtraDataClass forwards all of
 * them to QHSSocialZoneLeaveJsonData when the dictionary is built.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSSocialZoneLeaveEvent : QHSUpSightEvent<QHSSocialZoneLeaveJsonData>
    {
        private Guid m_impressionId;
        /// <summary>
        /// The constructor arguments and the payload constructor use the same order: gifts left,
        /// help left, gifts sent, gifts collected, invite sent, help requested, invite collected,
        /// then the Guid. The properties below are declared in a different order, which has no
        /// effect.
        /// </summary>
        public QHSSocialZoneLeaveEvent(int giftAmountLeft, int HelpAmountLeft, bool isGiftsSent, bool isGiftsCollected, bool isInviteSent, bool isHelpRequested, bool isInviteCollected, Guid i_impressionId)
        {
            GiftsLeft = giftAmountLeft;
            HelpLeft = HelpAmountLeft;
            GiftsSent = isGiftsSent;
            GiftsCollected = isGiftsCollected;
            InviteSent = isInviteSent;
            HelpRequested = isHelpRequested;
            InviteCollected = isInviteCollected;
            m_impressionId = i_impressionId;
        }

        public int GiftsLeft { get; set; }

        public int HelpLeft { get; set; }

        public bool InviteSent { get; set; }

        public bool GiftsCollected { get; set; }

        public bool HelpRequested { get; set; }

        public bool GiftsSent { get; set; }

        public bool InviteCollected { get; set; }

        public override string mEventName { get { return "LeaveSocialZone"; } }

        protected override QHSSocialZoneLeaveJsonData CreateExtraDataClass()
        {
            QHSSocialZoneLeaveJsonData data = new QHSSocialZoneLeaveJsonData(GiftsLeft, HelpLeft, GiftsSent, GiftsCollected, InviteSent, HelpRequested, InviteCollected, m_impressionId);
            return data;
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            dictionary.Add("st1", "UserExperience");
            dictionary.Add("st2", "SocialZone");
        }
    }
}
