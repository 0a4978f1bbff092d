/*
 * Internal shapes of the nested help-desk reply: a ticket with id, url and subject, and an error
 * string.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
	class QHSZenDeskResponseData
	{
		[JsonProperty("ticket")]
		public QHSZenDeskTicketData Ticket { get; set; }

		[JsonProperty("error")]
		public string Error { get; set; }
	}

	class QHSZenDeskTicketData
	{
		[JsonProperty("id")]
		public int Id { get; set; }

		[JsonProperty("url")]
		public string Url { get; set; }

		[JsonProperty("subject")]
		public string Subject { get; set; }
	}
}
