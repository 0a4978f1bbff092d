/*
 * Event payload that adds an optional last-collect time string to the shared player fields. With
 * OptIn, Json.NET writes only the members marked JsonProperty.
 */
using Newtonsoft.Json;
using System;

namespace RENNOTIA.Client.QHS
{
    [JsonObject(MemberSerialization.OptIn)]
    public class QHSCoinsSourceUpSightEventJsonData : QHSUpSightEventJsonData
    {
        public QHSCoinsSourceUpSightEventJsonData(String lastCollectTime = null)
        {
            LastCollectTime = lastCollectTime;
        }

        [JsonProperty("LastCollectTime")]
        public String LastCollectTime { get; set; }
    }
}
