/*
 * Two JSON shapes for a share. One is a response read back for its cancelled flag. The other is an
 * event payload that adds a random impression id, a virality string and a share type to the shared
 * player fields.
 */
using System;
using RENNOTIA.Client.QHS;

namespace RENNOTIA.Client.QHS
{
	 public class QHSFBShareResponse
    {
		public QHSFBShareResponse()
	    {
	    }
		[Newtonsoft.Json.JsonProperty("cancelled")]
        public bool cancelled;
	}

    public class QHSFBShareEventJsonData : QHSUpSightEventJsonData
    {
        public QHSFBShareEventJsonData(String virality, String type) : base()
        {
            ImpressionId = Guid.NewGuid();
            Virality = virality;
            TypeOfShare = type;
        }
        
        [Newtonsoft.Json.JsonProperty("ImpressionId")]
        public Guid ImpressionId { get; set; }

        [Newtonsoft.Json.JsonProperty("LotteryAmount")]
        public String Virality { get; set; }

        [Newtonsoft.Json.JsonProperty("TypeOfShare")]
        public String TypeOfShare { get; set; }
    }
}
