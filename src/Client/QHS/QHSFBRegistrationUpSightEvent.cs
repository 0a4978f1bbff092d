/*
 * Facebook-connect event. st1 reports the current player's registration source, while the previous
 * player record passed to the constructor only contributes its ID to the JSON extra data as
 * PreviousPlayerId.
 */
namespace RENNOTIA.Client.QHS
{
	using Newtonsoft.Json;
    using System.Collections.Generic;

    public class QHSFBRegistrationUpSightEvent : QHSUpSightEvent<QHSFBRegistrationUpSightEventJsonData>
    {
        protected QHSPlayerInfoData PrvPlayerInfoData { get; set; }

        public override string mEventName
        {
            get
            {
                return "FBConnect";
            }
        }

        public QHSFBRegistrationUpSightEvent(QHSPlayerInfoData prvPlayerInfoData)
        {
            this.PrvPlayerInfoData = prvPlayerInfoData;
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary) {
			// Reads the inherited PlayerInfoData, not PrvPlayerInfoData.
			dictionary.Add("st1", PlayerInfoData.RegistrationSource.ToString());
		}

        protected override QHSFBRegistrationUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSFBRegistrationUpSightEventJsonData(this.PrvPlayerInfoData);
        }
    }
	
	public class QHSFBRegistrationUpSightEventJsonData : QHSUpSightEventJsonData
	{
		[JsonProperty("PreviousPlayerId")]
		private int PlayerId;
		
		public QHSFBRegistrationUpSightEventJsonData(QHSPlayerInfoData prvPlayerInfoData)
			: base()
		{
			// With a null record PlayerId stays at its default of 0, and that value is what gets
			// serialized.
			if (prvPlayerInfoData != null)
			{
				PlayerId = prvPlayerInfoData.ID;
			}
		}
	}
}
