/*
 * Round-trips a buffer through every compression service the client has configured. It also checks
 * that the attribution and monitoring SDK calls, including a handled exception reported by the
 * test, show up in the client log.
 */
using System;
using System.IO;
using System.Linq;
using RENNOTIA.Client;
using Xunit;

namespace RENNOTIA.Tests
{
	public class SdkTests
	{
		/// <summary>
		/// Compress and decompress report through callbacks, so each step waits for its onComplete;
		/// onError rethrows the reported exception.
		/// </summary>
		static byte[] RoundTrip (ISGCompressionService service, byte[] data)
		{
			MemoryStream packed = new MemoryStream();
			bool done = false;
			// Compress reads from a stream over the input, so the array itself is never changed.
			service.Compress(new MemoryStream(data), packed, onComplete: (s, d, size) => done = true, onError: (s, d, e) => { throw e; });
			Assert.True(TestClient.WaitFor(() => done));
			MemoryStream unpacked = new MemoryStream();
			done = false;
			service.Decompress(new MemoryStream(packed.ToArray()), unpacked, onComplete: (s, d, size) => done = true, onError: (s, d, e) => { throw e; });
			Assert.True(TestClient.WaitFor(() => done));
			return unpacked.ToArray();
		}

		[Fact]
		public void TheConfiguredCompressionServicesGiveBackWhatTheyPacked ()
		{
			// Each byte mixes a pattern that repeats every 251 bytes with a value rising every
			// 1000, as (i % 251) XOR (i / 1000) cut to a byte: i = 1500 gives 245 XOR 1 = 244.
			byte[] data = Enumerable.Range(0, 100000).Select(i => (byte)(i % 251 ^ i / 1000)).ToArray();
			var services = TestClient.Client.Services.OfType<ISGCompressionService>().ToList();

			// Both the LZ4 and the 7-Zip service must be configured.
			Assert.Contains(services, s => s is SGLZ4CompressionService);
			Assert.Contains(services, s => s is SG7zipCompressionService);
			foreach (var service in services) Assert.Equal(data, RoundTrip(service, data));
		}

		[Fact]
		public void TheAttributionAndMonitoringCallsAreLogged ()
		{
			TestClient.Client.Monitor.LogHandledException(new InvalidOperationException("sdk test"));

			// Only the third line comes from the call above; the other two must already be in the
			// client log.
			Assert.True(TestClient.Logged("Adjust: trackEvent ADJUST_EVENT_TOKEN_ANDROID"));
			Assert.True(TestClient.Logged("Crittercism: LeaveBreadcrumb Screen Lobby started"));
			Assert.True(TestClient.Logged("Crittercism: LogHandledException InvalidOperationException: sdk test"));
		}
	}
}
