/*
 * Deserialized reply to a contact request: the returned HTTP code, a numeric id and the nested
 * help-desk reply, on top of the common response fields.
 */
using Newtonsoft.Json;

namespace Assets.Sources.SG.Client.QHS.Services.Server.Response
{
	using global::RENNOTIA.Client.QHS;

	class QHSContactUsResponse : QHSServerResponse
	{
		[JsonProperty("returnHttpCode")]
		public int HttpCode;

		[JsonProperty("ticketId")]
		public int TicketId;

		[JsonProperty("zendesk_response")]
		public QHSZenDeskResponseData ZenDeskResponse { get; set; }
	}
}
