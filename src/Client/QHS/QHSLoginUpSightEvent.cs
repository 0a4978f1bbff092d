/*
 * Login event with no constructor inputs. st1 is read from the inherited player info's login
 * method when the dictionary is filled.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public class QHSLoginUpSightEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
    {
        public override string mEventName
        {
            get { return "LoginMethod"; }
        }

        public QHSLoginUpSightEvent()
        {
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary)
        {
            dictionary.Add("st1", PlayerInfoData.LoginMethod.ToString());
        }

        protected override QHSUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSUpSightEventJsonData();
        }
    }
}
