/*
 * Checks on the shared test client that start gave all 27 services this client as their provider,
 * registered the client in the SGGlobals singleton and logged the client loader.
 */
using System.Linq;
using RENNOTIA.Client;
using Xunit;

namespace RENNOTIA.Tests
{
	public class StartTests
	{
		[Fact]
		public void TheStartControllerInitializesAndStartsEveryConfiguredServiceThenLoads ()
		{
			var client = TestClient.Client;
			var services = client.Services.ToList();

			Assert.Equal(27, services.Count);
			Assert.All(services, s => Assert.Same(client, ((ISGProvidableService)s).Provider));
			Assert.Same(client, SGSingleton<SGGlobals>.Instance.Client);
			Assert.True(TestClient.Logged("Client loader"));
		}
	}
}
