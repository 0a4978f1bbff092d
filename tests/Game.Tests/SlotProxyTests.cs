using System.Linq;
using UnityEngine;
using Xunit;

namespace RENNOTIA.Tests
{
	/// <summary>
	/// The developers' slot proxy scene, started on the test client's data folder (its cached manifest lists slot 1's loader): the last in the order.
	/// </summary>
	public class SlotProxyTests
	{
		[Fact]
		public void TheSlotProxySceneBootsIntoTheSlotLoaderWithoutTheClientLoader ()
		{
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Lobby/TopBar/Credits") != null, 60f));
			int from;
			lock (TestClient.Log) from = TestClient.Log.Count;
			Application.Quit();

			QuitTests.Restart("SlotProxyScene.json");

			Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/SlotLoader_1") != null, 30f));
			lock (TestClient.Log) Assert.DoesNotContain(TestClient.Log.Skip(from), line => line.Contains("Client loader"));
		}
	}
}
