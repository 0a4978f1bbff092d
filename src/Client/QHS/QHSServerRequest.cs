/*
 * Two abstract bases for server requests that store the endpoint path; OptIn makes only
 * JsonProperty members part of the JSON. The untyped base targets QHSServerResponse and clears
 * ResponseType, while the generic one constrains T to ISGServerResponse and leaves ResponseType to
 * its base.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
    [JsonObject(MemberSerialization.OptIn)]
    public abstract class QHSServerRequest : SGServerRequestObject<QHSServerResponse>
    {
        protected QHSServerRequest(string endPoint)
        {
            EndPoint = endPoint;
            ResponseType = null;
        }   
    }

    [JsonObject(MemberSerialization.OptIn)]
    public abstract class QHSServerRequest<T>  : SGServerRequestObject<T> where T : ISGServerResponse
    {
        protected QHSServerRequest(string endPoint)
        {
            EndPoint = endPoint;
        }   
    }
}
