/*
 * Invite-sent event reporting the social source as st1. Only for the invite button source does it
 * also report whether the new UI or the native UI was used.
 */
namespace RENNOTIA.Client.QHS
{
    using System.Collections.Generic;

    public class QHSInviteSentEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        private Analytics.SocialSource SocialSource;

        private bool IsNewUI;

        public override string mEventName
        {
            get
            {
                return "InviteSent";
            }
        }

        public QHSInviteSentEvent(Analytics.SocialSource socialSource, bool isNewUI)
        {
            SocialSource = socialSource;
            IsNewUI = isNewUI;
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary) {
            dictionary.Add("st1", SocialSource.ToString());
            // For any other source IsNewUI is ignored and no st2 is added; for the invite button,
            // true gives NewUI and false gives Native.
            if(SocialSource == Analytics.SocialSource.InviteButton)
            {
                dictionary.Add("st2", IsNewUI ? "NewUI" : "Native");
            }
        }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }
    }
}
