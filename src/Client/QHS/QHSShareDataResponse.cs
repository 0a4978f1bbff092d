/*
 * Share reply holding one post description under the facebook_post key: type, link, link name,
 * caption, description and picture, all as plain strings.
 */
using System;
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
	public class QHSShareDataResponse : QHSServerResponse
	{
		[JsonProperty("facebook_post")]
		public QHSShareDataJsonResponse shareData;
	}

	public class QHSShareDataJsonResponse
	{
		[JsonProperty("type")]
		public string Type;

		[JsonProperty("link")]
		public string Link;

		[JsonProperty("link_name")]
		public string LinkName;

		[JsonProperty("link_caption")]
		public string LinkCaption;

		[JsonProperty("link_description")]
		public string LinkDescription;

		[JsonProperty("picture")]
		public string Picture;
	}
}
