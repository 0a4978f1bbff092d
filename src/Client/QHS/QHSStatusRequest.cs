/*
 * Parameterless request for the game status at a fixed endpoint.
 */
using RENNOTIA.Client;

namespace RENNOTIA.Client.QHS
{
    public class QHSStatusRequest : QHSServerRequest
    {
        public QHSStatusRequest() : base("/game/status")
        {
        }
    }
}
