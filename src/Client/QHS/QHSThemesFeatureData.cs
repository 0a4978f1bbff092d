/*
 * Theme mapping record: a string-to-string dictionary read from the "mapping" key.
 */
using RENNOTIA.Client.QHS;
using System.Collections.Generic;

using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
    /// <summary>
    /// Opt-in serialization: only members marked JsonProperty, here just the mapping dictionary,
    /// are read or written.
    /// </summary>
    [JsonObject("themes", MemberSerialization = MemberSerialization.OptIn)]
    public class QHSThemesFeatureData : SGRecordKeyObject
    {
        public QHSThemesFeatureData()
        {
        }

        [JsonProperty("mapping")]
        public Dictionary<string, string> dic { get; private set; }
    }
}
