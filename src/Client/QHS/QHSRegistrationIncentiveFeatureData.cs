/*
 * Deserialized registration-incentive data that maps each login method to its bonus and to any
 * bonus already claimed, with two lookups over those maps. Both dictionaries are created up front
 * so the lookups work even when the JSON omits them.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using RENNOTIA.Client;
using RENNOTIA.Client.QHS;

namespace RENNOTIA.Client.QHS
{
    [JsonObject("registration_incentive", MemberSerialization = MemberSerialization.OptIn)]
    public class QHSRegistrationIncentiveFeatureData : SGRecordKeyObject
    {
        public QHSRegistrationIncentiveFeatureData()
        {
            Bonus = new Dictionary<LoginMethod, long>();
            ClaimedBonus = new Dictionary<LoginMethod, long>();
        }

        [JsonProperty("bonuses")]
        public Dictionary<LoginMethod, long> Bonus
        {
            get;
            private set;
        }

        [JsonProperty("already_claimed_bonuses")]
        public Dictionary<LoginMethod, long> ClaimedBonus
        {
            get;
            private set;
        }

        public bool CanClaim(LoginMethod method)
        {
            // A method is claimable exactly when it has no entry in the claimed map, whatever
            // value that entry would hold.
            return !ClaimedBonus.ContainsKey(method);
        }

        public long GetBonus(LoginMethod method)
        {
            long result = 0;

            // TryGetValue leaves result at 0 when the method is missing, so a method with no
            // configured bonus reports 0.
            Bonus.TryGetValue(method, out result);

            return result;
        }
    }
}
