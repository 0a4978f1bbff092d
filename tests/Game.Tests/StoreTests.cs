/*
 * Covers the lobby's coin store: the items the server lists, a purchase the biller answers unpaid,
 * a paid purchase the server verifies, and a receipt whose server check fails and is retried. The
 * server's player credits and the log are the evidence: credits must move only after a verified
 * receipt, and the verify endpoint must be called only once per receipt. AnswerPaid and
 * ReceiptCheckDown are shared switches, so each test puts them back in a finally block.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using RENNOTIA.Client.QHS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static RENNOTIA.Tests.TestClient;

namespace RENNOTIA.Tests
{
	/// <summary>
	/// The store from the lobby's buy button: the server's items, a purchase the billing stand-in
	/// answers unpaid, a paid one (set by the test) verified by the server, and a pending receipt retried.
	/// </summary>
	public class StoreTests
	{
		const string Store = "Canvas/FiveItemsBuyCoinsStore";

		static long Credits ()
		{
			return TestClient.Server.GetPlayer(TestClient.Client.Account.PlayerInfo.ID).Credits;
		}

		/// <summary>The product list the start saved.</summary>
		static List<string> Products ()
		{
			// The start saved the product ids as a JSON string list under products_list_key.
			return JsonConvert.DeserializeObject<List<string>>(PlayerPrefs.GetString("products_list_key"));
		}

		/// <summary>In the lobby with billing started on the server's products, the coin store open.</summary>
		static void OpenStore ()
		{
			TestClient.Lobby();
			bool ready = false;
			// Billing is started on those products and its callback awaited before the store
			// opens. The first item's price of $1.99 showing then marks the items as built.
			TestClient.Client.Biller.Initialise(Products(), () => ready = true);
			Assert.True(TestClient.WaitFor(() => ready));
			Click("Lobby/TopBar/Buy/Coins");
			Assert.True(TestClient.WaitFor(() => TextAt(Store + "/Items/Item1/Buy/Cost") == "$1.99"));
		}

		[Fact]
		public void TheBuyButtonOpensTheStoreWithTheServersItems ()
		{
			OpenStore();

			// The credits label counts up to the item's amount, so it is polled until it reaches
			// the full value.
			Assert.True(TestClient.WaitFor(() => TextAt(Store + "/Items/Item1/Credits") == "20,000 coins"), "the item's credits count up to its amount");
			Assert.Equal("300,000 coins", TextAt(Store + "/Items/Item4/Credits"));
			Assert.Equal("$19.99", TextAt(Store + "/Items/Item4/Buy/Cost"));
			// The server lists four items, so no fifth row exists.
			Assert.Null(GameObject.Find(Store + "/Items/Item5"));
			Click(Store + "/Close");
			Assert.True(TestClient.WaitFor(() => GameObject.Find(Store) == null));
		}

		[Fact]
		public void AnUnpaidPurchaseShowsTheFailureAndCreditsNothing ()
		{
			OpenStore();
			long credits = Credits();
			// The log position is marked so the check below looks only at lines written by this
			// purchase.
			int logged = TestClient.Log.Count;

			Click(Store + "/Items/Item2/Buy");

			Text failure = null;
			Assert.True(TestClient.WaitFor(() => (failure = UnityEngine.Object.FindObjectsOfType<Text>().FirstOrDefault(t => t.text == "Uh oh! This transaction failed.\nPlease try again.")) != null));
			Assert.True(TestClient.WaitFor(() => GameObject.Find(Store) == null));
			Assert.Equal(credits, Credits());
			// An unpaid answer never reaches the server's verify endpoint.
			Assert.DoesNotContain(TestClient.Log.Skip(logged), l => l.Contains("/shop/verify/mobile"));
			// The failure popup is closed through its Main button so it does not block later
			// tests.
			failure.transform.parent.Find("Main").GetComponent<Button>().onClick.Invoke();
		}

		[Fact]
		public void APaidPurchaseIsVerifiedAndCreditsThePlayer ()
		{
			OpenStore();
			long credits = Credits();
			// AnswerPaid is a static switch; putting it back in the finally block keeps later
			// purchases unpaid.
			Unibiller.AnswerPaid = true;
			try
			{
				Click(Store + "/Items/Item2/Buy");

				Assert.True(TestClient.WaitFor(() => TestClient.Logged("Verify Success coins_499")));
				// The coins_499 item credits 6,000,000.
				Assert.Equal(credits + 6000000, Credits());
			}
			finally
			{
				Unibiller.AnswerPaid = false;
			}
		}

		[Fact]
		public void AReceiptTheServerCouldNotCheckIsRetriedAtTheNextStartAndCreditedOnce ()
		{
			OpenStore();
			long credits = Credits();
			Unibiller.AnswerPaid = true;
			// With the server unable to check receipts, the paid purchase fails, nothing is
			// credited, and the receipt is kept under purchase_pending_items.
			TestClient.Server.ReceiptCheckDown = true;
			try
			{
				Click(Store + "/Items/Item2/Buy");

				Text failure = null;
				Assert.True(TestClient.WaitFor(() => (failure = UnityEngine.Object.FindObjectsOfType<Text>().FirstOrDefault(t => t.text == "Uh oh! This transaction failed.\nPlease try again.")) != null));
				failure.transform.parent.Find("Main").GetComponent<Button>().onClick.Invoke();
			}
			finally
			{
				Unibiller.AnswerPaid = false;
				TestClient.Server.ReceiptCheckDown = false;
			}
			Assert.Equal(credits, Credits());
			Assert.Contains("coins_499", PlayerPrefs.GetString("purchase_pending_items"));

			// The next start of billing retries the kept receipt.
			TestClient.Client.Biller.Initialise(Products());

			Assert.True(TestClient.WaitFor(() => Credits() == credits + 6000000));
			// Once the retry succeeds, the pending list is saved as an empty JSON array.
			Assert.True(TestClient.WaitFor(() => PlayerPrefs.GetString("purchase_pending_items") == "[]"));
			int retried = TestClient.Log.Count;
			// A third start, given half a second, must send no new verify call and leave the
			// credits unchanged, so the receipt is credited once.
			TestClient.Client.Biller.Initialise(Products());
			TestClient.WaitFor(() => false, 0.5f);
			Assert.DoesNotContain(TestClient.Log.Skip(retried), l => l.Contains("/shop/verify/mobile"));
			Assert.Equal(credits + 6000000, Credits());
		}
	}
}
