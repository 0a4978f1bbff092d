/*
 * Facebook share event that passes its virality and type strings straight into st1 and st2, with
 * an empty base JSON object as extra data.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSFBShareEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        private string Virality;

        private string Type;

        public override string mEventName
        {
            get
            {
                return "FBShare";
            }
        }

        public QHSFBShareEvent(string virality, string type)
        {
            Virality = virality;
            Type = type;
        }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }

        /// <summary>
        /// Null arguments are stored as null values, since Dictionary accepts null values.
        /// </summary>
        protected override void FillDictionary(Dictionary<string, string> dictionary) {
            dictionary.Add("st1", Virality);
            dictionary.Add("st2", Type);
        }
    }
}
