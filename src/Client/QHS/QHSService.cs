/*
 * Base service that stores the provider as IQHSClient, or null if it is not one.
 */
namespace RENNOTIA.Client.QHS
{
	public class QHSService : SGService
    {
		protected IQHSClient Client { get; private set; }

		public override void Initialize(ISGClient provider)
		{
			Client = provider as IQHSClient;
			base.Initialize(provider);
		}
	}
}
