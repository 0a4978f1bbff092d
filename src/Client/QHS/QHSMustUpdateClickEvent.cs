/*
 * Defines the click and impression analytics events for the forced-update prompt, plus the JSON
 * payload they share. Both events take the same feature data and copy its MinimumVersion.Value
 * into QHSMustUpdateEventJsonData, which serializes it as NewVersion. The two events differ only
 * in their event name and in that the click also adds st2.
 */
#region

using Newtonsoft.Json;
using System.Collections.Generic;

#endregion

namespace RENNOTIA.Client.QHS
{
    public class QHSMustUpdateClickEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        private QHSMustUpdateFeatureData mustUpdateFeatureData;

        public QHSMustUpdateClickEvent(QHSMustUpdateFeatureData data)
        {
            mustUpdateFeatureData = data;
        }

        public override string mEventName
        {
            get
            {
                return "MustUpdateClick";
            }
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            dictionary.Add("st1", "UserExperience");
            dictionary.Add("st2", "ClickedYes");
        }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            // MinimumVersion.Value is read when the dictionary is built, not at construction, so
            // the feature data must still hold a version at that point.
            return new QHSMustUpdateEventJsonData(mustUpdateFeatureData.MinimumVersion.Value);
        }
    }

    public class QHSMustUpdateImperssionEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        private QHSMustUpdateFeatureData mustUpdateFeatureData;

        public QHSMustUpdateImperssionEvent(QHSMustUpdateFeatureData data)
        {
            mustUpdateFeatureData = data;
        }

        public override string mEventName
        {
            get
            {
                return "MustUpdateImpression ";
            }
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            dictionary.Add("st1", "UserExperience");
        }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSMustUpdateEventJsonData(mustUpdateFeatureData.MinimumVersion.Value);
        }
    }

    public class QHSMustUpdateEventJsonData : QHSUpSightEventJsonData
    {
        /// <summary>
        /// The field is private, so this JsonProperty attribute is what makes the serializer emit
        /// it, under the name NewVersion.
        /// </summary>
        [JsonProperty("NewVersion")]
        private int newVersion;

        public QHSMustUpdateEventJsonData(int newVersion)
        {
            this.newVersion = newVersion;
        }
    }
}
