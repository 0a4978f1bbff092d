/*
 * Spin reply that stores the server's bad_spin flag inverted as IsValidSpin through a private
 * property, plus optional level-up data. ToString prints only those two values.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
    public class QHSSpinResponse : QHSServerResponse
    {
        public bool IsValidSpin { get;  private set; }

        /// <summary>
        /// If the reply omits bad_spin, this setter never runs, so IsValidSpin keeps its default of
        /// false.
        /// </summary>
        [JsonProperty("bad_spin")]
        private bool BadSpin
        {
            get { return !IsValidSpin; }
            set { IsValidSpin = !value; }
        }

        [JsonProperty("level_up")]
        public QHSLevelUpData LevelUp { get;  private set; }

        public override string ToString()
        {
            return string.Format("[QHSSpinResponse: IsValidSpin={0}, LevelUp={1}]", IsValidSpin, LevelUp);
        }
    }
}
