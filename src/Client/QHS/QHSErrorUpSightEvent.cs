/*
 * Generic error event whose two optional strings become st1 and st2. Empty or missing strings are
 * left out, and the extra data is an empty base JSON object.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSErrorUpSightEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        private string st1;

        private string st2;

        public override string mEventName
        {
            get { return "Error"; }
        }

        public QHSErrorUpSightEvent(string st1 = null, string st2 = null)
        {
            this.st1 = st1;
            this.st2 = st2;
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            if (!string.IsNullOrEmpty(st1))
            {
                dictionary.Add("st1", st1);

                // st2 is checked only inside the st1 branch, so arguments (null, "x") yield an
                // empty dictionary.
                if (!string.IsNullOrEmpty(st2))
                {
                    dictionary.Add("st2", st2);
                }
            }
        }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }
    }
}
