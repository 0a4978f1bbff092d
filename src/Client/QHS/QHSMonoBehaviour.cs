/*
 * Base behaviour for QHS components, reaching the client through IQHSClient.
 */
using RENNOTIA.Client;

namespace RENNOTIA.Client.QHS
{
    public class QHSMonoBehaviour : SGClientMonoBehaviour<IQHSClient>
    {
    }
}
