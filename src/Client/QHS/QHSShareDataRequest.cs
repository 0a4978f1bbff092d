/*
 * Builds the share-info path: id 5 with type Win gives /facebook_post/info/5/win, and a null or
 * empty type drops the last segment.
 */
using Newtonsoft.Json;
using RENNOTIA.Client;

namespace RENNOTIA.Client.QHS
{
    public class QHSShareDataRequest: QHSServerRequest
    {
        public QHSShareDataRequest(string type, string id) : base("/facebook_post/info/" + id + (string.IsNullOrEmpty(type) ? string.Empty : "/" + type.ToLower()))
        {
            
        }
    }
}
