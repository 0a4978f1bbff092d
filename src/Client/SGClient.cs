/*
 * Concrete client type; its singleton and services come from SGClient<SGClient>.
 */
namespace RENNOTIA.Client
{
    public class SGClient : SGClient<SGClient>
    {
    }
}
