/*
 * Defines Json.NET targets for Facebook responses: friend profile pictures and profile fields, the
 * result of sending a gift request, the app-friend list, and the id of a created gift. The types
 * nest the same way the JSON does. A friend list holds FBAppFriendInfoJsonDataBase entries, their
 * "picture" object is FBFriendProfileJsonData, and its "data" object is FBProfileJsonData.
 * Properties with private setters are filled only by the serializer, which can use those setters
 * because the properties carry JsonProperty.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Assets.Sources.SG.Client.QHS.Services.Server.Response.DataObject
{
	public class QHSFacebookData
	{
		public class FBFriendProfileJsonData
		{
			public FBFriendProfileJsonData(){}

			[JsonProperty("data")]
			public FBProfileJsonData FbFriendProfileUrlData { get; private set; }
		}

		public class FBProfileJsonData
		{
			public FBProfileJsonData(){}

			[JsonProperty("is_silhouette")]
			public string IsSilhouette { get; private set; }

			[JsonProperty("url")]
			public string URL { get; private set; }

			[JsonProperty("gender")]
			public string Gender { get; private set; }

			[JsonProperty("locale")]
			public string Locale { get; private set; }

			[JsonProperty("birthday")]
			public string Birthday { get; private set; }
		}


        public class FBSendGiftResponseJsonData
        {
            public FBSendGiftResponseJsonData(){}

            [JsonProperty("request")]
            public string Request { get; private set; }

            [JsonProperty("to")]
            public string[] To { get; private set; }

            /// <summary>
            /// Private and read only through IsCancelled; JsonProperty still lets the serializer
            /// fill it.
            /// </summary>
            [JsonProperty("cancelled")]
            string Cancelled { get; set; }

            public bool IsCancelled
            {
                get 
                { 
                    // Exact, case-sensitive match, so "True" gives true, while "true", "False" or
                    // a missing value (null) give false.
                    if (Cancelled != null && Cancelled.Equals("True"))
                    {
                        return true;
                    }
                    return false;
                }
            }
        }

        public class FBGetAppFriendListJsonData
        {
            public FBGetAppFriendListJsonData(){}
            [JsonProperty("data")]
            public List<FBAppFriendInfoJsonDataBase> data { get; set; }
        }

        public class FBAppFriendInfoJsonDataBase
        {
            [JsonProperty("id")]
            public string AppFriendFBID { get; set; }

            [JsonProperty("name")]
            public string AppFriendName { get; set; }

            [JsonProperty("picture")]
            public FBFriendProfileJsonData FriendProfileJsonData;
        }

        public class FBCreatGiftIDJsonData
        {
            public FBCreatGiftIDJsonData(){}
            [JsonProperty("id")]
            public string GiftID { get; set; }
        }
	}
}
