/*
 * Daily bonus screen impression event. The share count from the constructor goes into the JSON
 * extra data, and the field dictionary holds only two fixed strings.
 */
namespace RENNOTIA.Client.QHS
{
    public class QHSDailyBonusImpressionEvent : QHSUpSightEvent<QHSDailyBonusImperssionJsonData>
    {
        public int GiftsWaiting { get; set; }

        public int HelpWaiting { get; set; }

        public int InviteCollectWaiting { get; set; }
        
        private int Share;

        public override string mEventName
        {
            get
            {
                return "DailyBonusImpression";
            }
        }

        public QHSDailyBonusImpressionEvent(int share)
        {
            GiftsWaiting		= GiftsWaiting;
            HelpWaiting			= HelpWaiting;
            InviteCollectWaiting= InviteCollectWaiting;
            Share				= share;
        }

        /// <summary>
        /// Share is the only constructor argument that reaches the payload.
        /// </summary>
        protected override QHSDailyBonusImperssionJsonData CreateExtraDataClass()
        {
            QHSDailyBonusImperssionJsonData jsonData = new QHSDailyBonusImperssionJsonData(Share);
            return jsonData;
        }

        /// <summary>
        /// Adds fixed strings, with st1 holding Lobby and st2 holding UserExperience, an order that
        /// readers of the data must match.
        /// </summary>
        protected override void FillDictionary(System.Collections.Generic.Dictionary<string, string> dictionary) {
			dictionary.Add("st1", "Lobby");
            dictionary.Add("st2", "UserExperience");
        }
    }
}
