/*
 * Exercises the lobby's settings panel, the contact-us form, local notifications and the install
 * referrer on the shared test client. Helpers open screens, fill the form and read the answering
 * popup, and each test asserts on the resulting UI, the saved PlayerPrefs, the scheduled
 * notifications or the analytics events. Every test mutates state that other tests share (settings
 * toggles, the server's player record), so changed values are put back or chosen so that later
 * tests are not disturbed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Client.QHS;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace RENNOTIA.Tests
{
	/// <summary>
	/// The settings panel of the lobby, the contact-us form, the local notifications and the
	/// install referrer, on the test client.
	/// </summary>
	public class SettingsTests
	{
		static void InLobby ()
		{
			TestClient.Lobby();
		}

		/// <summary>
		/// Matches on the event key only and ignores the event's parameters, so any earlier event
		/// with that name also counts.
		/// </summary>
		static bool Sent (string eventName)
		{
			return KontagentBinding.Events.Any(e => e.Key == eventName);
		}

		[Fact]
		public void TheSoundAndJackpotWinTogglesChangeTheSettingsAndSaveThem ()
		{
			InLobby();
			UIBehaviour.Click(GameObject.Find("Lobby/TopBar/Menu"));
			var settings = TestClient.Client.Settings;
			// The starting values are kept so the finally block can put both toggles back for the
			// tests that follow.
			bool sound = settings.Sound.Value, jackpot = settings.JackpotWin.Value;
			try
			{
				UIBehaviour.Click(GameObject.Find("Lobby/Settings/Sound/Toggle"));
				UIBehaviour.Click(GameObject.Find("Lobby/Settings/JackpotWin/Toggle"));

				Assert.Equal(!sound, settings.Sound.Value);
				// The listener volume follows the sound setting: 1 when it is on, 0 when it is
				// off.
				Assert.Equal(settings.Sound.Value ? 1f : 0f, AudioListener.volume);
				Assert.Equal(!jackpot, settings.JackpotWin.Value);
				string saved = PlayerPrefs.GetString("QHSSettingService");
				// The settings are saved as JSON under the QHSSettingService key; the bool is
				// lowercased because bool.ToString gives "True" or "False".
				Assert.Contains("\"sound\":" + (!sound).ToString().ToLower(), saved);
				Assert.Contains("\"jackpot_win\":" + (!jackpot).ToString().ToLower(), saved);
				// The event names the new state, so a sound that started on reports SoundsOff.
				Assert.True(Sent(sound ? "SoundsOff" : "SoundsOn"));
			}
			finally
			{
				// Setting isOn directly restores the values through the toggles rather than by
				// clicking again.
				GameObject.Find("Lobby/Settings/Sound/Toggle").GetComponent<Toggle>().isOn = sound;
				GameObject.Find("Lobby/Settings/JackpotWin/Toggle").GetComponent<Toggle>().isOn = jackpot;
				UIBehaviour.Click(GameObject.Find("Lobby/Settings/Close"));
			}
		}

		/// <summary>Opens the contact-us form as the support button does for a paying player.</summary>
		static GameObject OpenContactUs ()
		{
			// The screen service starts the form as a coroutine, and the bundle marks the lobby as
			// the support context.
			TestClient.Client.Screens.StartCoroutine(TestClient.Client.Screens.StartScreen<QHSScreenViewController>(new StartScreenParams("ContactUs", false, false, false, false)
			{
				Bundle = new Dictionary<string, object> { { "Context", QHSSupportContext.SUPPORT_CONTEXT_LOBBY } }
			}));
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/ContactUs") != null));
			// The condition is never true, so this just lets about 0.1 seconds of frames run after
			// the form appears, before its fields are used.
			TestClient.WaitFor(() => false, 0.1f);
			return GameObject.Find("Canvas/ContactUs");
		}

		/// <summary>
		/// Only the subject varies between calls, so one test can submit both a blank subject and a
		/// valid one; the details, name and email fields are typed the same every time.
		/// </summary>
		static void Fill (string subject)
		{
			GameObject.Find("Canvas/ContactUs/Subject").GetComponent<InputField>().Type(subject);
			GameObject.Find("Canvas/ContactUs/Details").GetComponent<InputField>().Type("My coins are gone");
			GameObject.Find("Canvas/ContactUs/Name").GetComponent<InputField>().Type("Ann");
			GameObject.Find("Canvas/ContactUs/Email").GetComponent<InputField>().Type("ann@example.org");
			UIBehaviour.Click(GameObject.Find("Canvas/ContactUs/Submit"));
		}

		/// <summary>The message of the system popup that answers the form; its button closes it.</summary>
		static string Answer ()
		{
			// The popup is closed and waited off the screen before returning, so the next step's
			// clicks are not blocked by it.
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/SystemPopup/Main") != null));
			string message = GameObject.Find("Canvas/SystemPopup/Message").GetComponent<Text>().text;
			UIBehaviour.Click(GameObject.Find("Canvas/SystemPopup/Main"));
			Assert.True(TestClient.WaitFor(() => GameObject.Find("Canvas/SystemPopup") == null));
			return message;
		}

		[Fact]
		public void AContactUsTicketGetsItsNumberAndAnEmptyFieldIsRefused ()
		{
			InLobby();
			OpenContactUs();
			// An empty form is refused on the client: the subject placeholder turns red and Submit
			// stays clickable.
			UIBehaviour.Click(GameObject.Find("Canvas/ContactUs/Submit"));
			Assert.Equal(Color.red, GameObject.Find("Canvas/ContactUs/Subject/Placeholder").GetComponent<Text>().color);
			Assert.True(GameObject.Find("Canvas/ContactUs/Submit").GetComponent<Button>().interactable);

			// A single space gets past the client's empty check but is refused by the server,
			// which answers with the error message while the form stays open.
			Fill(" ");
			Assert.StartsWith("An error occoured while submitting your request", Answer());
			Assert.True(GameObject.Find("Canvas/ContactUs/Submit").GetComponent<Button>().interactable);

			// A valid subject gets the ticket-number message, and the form closes.
			Fill("Missing coins");
			Assert.StartsWith("Your request has been sent !\nHere is your ticket number: ", Answer());
			Assert.Null(GameObject.Find("Canvas/ContactUs"));
			Assert.True(Sent("OpenTicket"));
		}

		[Fact]
		public void ADailyClaimSchedulesTheNotificationsAndOpeningOneIsReported ()
		{
			InLobby();
			// Either log line shows that the notification service has its data, whether it was
			// just requested or loaded.
			Assert.True(TestClient.WaitFor(() => TestClient.Logged(".:Notification:. Notification Request Success") || TestClient.Logged(".:Notification:. Load Notification Data")));
			// Emptied so the assertions below see only what the daily-bonus broadcast schedules.
			UTNotifications.Manager.Scheduled.Clear();

			TestClient.Client.Broadcast(new DailyBonusResponseData { NextTime = 3600 });

			var scheduled = UTNotifications.Manager.Scheduled;
			// Notification 11 must fire about 3600 seconds from now, within a 60-second margin;
			// notification 31 must fire later than that.
			Assert.Contains(scheduled, n => n.id == 11 && n.title == "Daily bonus" && Math.Abs((n.fireAt - DateTime.Now).TotalSeconds - 3600) < 60);
			Assert.Contains(scheduled, n => n.id == 31 && n.fireAt > DateTime.Now.AddSeconds(3600));

			UTNotifications.Manager.Instance.Click(11);

			// Opening notification 11 reports LocalPushOpen with st1 set to "daily_bonus" and st2
			// set to the id as a string.
			Assert.Contains(KontagentBinding.Events, e => e.Key == "LocalPushOpen" && e.Value["st1"] == "daily_bonus" && e.Value["st2"] == "11");
		}

		[Fact]
		public void TheReferrerTheDeviceReportsReachesTheServer ()
		{
			InLobby();
			var player = TestClient.Server.GetPlayer(TestClient.Client.Account.PlayerId);
			// A player who came by a referrer before gets no second reward, so the shared player's credits stay as the other tests expect.
			if (player.Referrer == null) player.Referrer = "utm_source=earlier";
			// The GUID makes the referrer unique, so the wait below cannot be satisfied by a value
			// left on the player from an earlier run.
			string referrer = "utm_source=settings-test&utm_medium=" + Guid.NewGuid().ToString("N");

			TestClient.Host.Referrer(referrer);

			// The server's player record is polled directly until the device's referrer has
			// reached it.
			Assert.True(TestClient.WaitFor(() => player.Referrer == referrer));
		}
	}
}
