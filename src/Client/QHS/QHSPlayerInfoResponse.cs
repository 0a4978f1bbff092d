/*
 * Declares no members of its own; player info arrives through the inherited Player property.
 */
namespace RENNOTIA.Client.QHS
{
    public class QHSPlayerInfoResponse : QHSServerResponse
    {

    }
}
