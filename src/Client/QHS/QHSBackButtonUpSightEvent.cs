/*
 * Back-button analytics event. The fixed lobby strings go into the field dictionary. Whether the
 * press came from the device button travels only in a JSON extra-data object built from the same
 * flag.
 */
namespace RENNOTIA.Client.QHS
{
    using System.Collections.Generic;

    public class QHSBackButtonUpSightEvent : QHSUpSightEvent<QHSBackButtonUpSightEventJsonData>
    {
        protected bool IsDeviceButton { get; set; }

        public override string mEventName
        {
            get
            {
                return "ClickExitApp";
            }
        }

        public QHSBackButtonUpSightEvent(bool isDeviceButton)
        {
            IsDeviceButton = isDeviceButton;
        }

        /// <summary>
        /// Adds fixed values only; the device-button flag is not added here and is carried by
        /// CreateExtraDataClass below.
        /// </summary>
        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            dictionary.Add("st1", "UserExperience");
            dictionary.Add("st2", "Lobby");
        }

        protected override QHSBackButtonUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSBackButtonUpSightEventJsonData(IsDeviceButton);
        }
    }

    public class QHSBackButtonUpSightEventJsonData : QHSUpSightEventJsonData
    {
        /// <summary>
        /// Newtonsoft serializes this protected property under the IsDeviceButton key because of
        /// the attribute.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("IsDeviceButton")]
        protected bool IsDeviceButton { get; set; }

        public QHSBackButtonUpSightEventJsonData(bool isDeviceButton)
        {
            IsDeviceButton = isDeviceButton;
        }
    }
}
