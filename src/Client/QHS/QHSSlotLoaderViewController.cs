/*
 * Loading screen shown while a slot game loads. It resets two progress displays, mirrors
 * slot-loading progress events into them, and reads the slot id from the screen bundle. Without an
 * id it reports failure and returns to the lobby through DoGotoLobby. With an active, unexpired
 * jackpot it shows the jackpot panel. The progress listener added on create is removed on close.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
	public class QHSSlotLoaderViewController : QHSScreenViewController
	{
		public const string SlotLoader = "SlotLoader_";
		public const string KeyBundleSlotId = "SlotId";

		[SerializeField] string m_lobbyAssetName;
		[SerializeField] RectTransform jackpotPanel;
		[SerializeField] QHSProgressable progressText;
		[SerializeField] QHSProgressable progressImage;
		[SerializeField] GameObject SlotTrackHead;

		protected string LobbyAssetName {
			get { return m_lobbyAssetName; }
		}

		private int slotID;

		public override List<QHSPopupService.PopupPriority> SupportedPopups ()
		{
			// Only error popups may appear over this screen.
			List<QHSPopupService.PopupPriority> list = new List<QHSPopupService.PopupPriority> () { QHSPopupService.PopupPriority.Error };
			return list;
		}

		protected override IEnumerator OnCreateScreen (Dictionary<string, object> bundle)
		{
			System.Exception exception = null;
			
			
			progressText.SetProgress (0, null, true);
			progressImage.SetProgress (0, null, true);
			float loadProgressBase = 0;
			float loadProgressSegment = 0;
			
			Add<QHSSlotGameService.LoadingSlotProgressEvent>(OnLoadingSlotProgress, 0);

			Client.Audio.Stop("LobbyMusic");

			slotID = -1;

			object slotIdObject;
			if (bundle != null && bundle.TryGetValue(KeyBundleSlotId, out slotIdObject))
			{
				// This is an unboxing cast: the bundle value must be a boxed int, otherwise it
				// throws InvalidCastException.
				slotID = (int)(slotIdObject);
			}

			if (slotID == -1)
			{
				Report(string.Format("Can't load a slot without an id ({0})", slotID));
				// Two failures are recorded, a generic one and one tagged with the id, for example
				// "Slot loading (-1)".
				Client.Monitor.FailTransaction("Slot loading");
				Client.Monitor.FailTransaction(string.Format("{0} ({1})", "Slot loading", slotID));
				yield return StartCoroutine(DoGotoLobby());

			}

			if (Client.SlotsService.IsJackpotActiveForGame(slotID) && Client.SlotsService.IsJackpotExpired(slotID) == false)
			{
				SetJackpot (true);
			}
		}

		private void OnLoadingSlotProgress(QHSSlotGameService.LoadingSlotProgressEvent evt)
		{
			progressText.SetProgress(evt.Progress, null, true);
			progressImage.SetProgress(evt.Progress, null, true);
		}

		protected override IEnumerator OnCloseScreen ()
		{
			Remove<QHSSlotGameService.LoadingSlotProgressEvent>(OnLoadingSlotProgress);
			yield return StartCoroutine(base.OnCloseScreen());
		}

		/// <summary>
		/// Empty override: the device back button does nothing while loading.
		/// </summary>
		protected override void OnDeviceBackPressed (OnDeviceBackPressedEvent evt)
		{

		}

		protected virtual IEnumerator DoGotoLobby()
		{
			// The slot interface is unloaded and reset before the lobby starts, and this loader is
			// passed as the screen to close.
			Client.SlotsService.Interface.Unload();
			Client.SlotsService.Interface.Reset();
			yield return StartCoroutine(Client.Screens.StartScreen<QHSLobbyController> ( new StartScreenParams (LobbyAssetName, false, false, false) { CloseScreen = this }));
		}

		private void SetJackpot(bool isActive)
		{
			if (this.jackpotPanel != null)
			{
				this.jackpotPanel.gameObject.SetActive(isActive);

				var jackpotItemController = jackpotPanel.GetComponentInChildren<QHSJackpotItemController>();
				jackpotItemController.StartJackpotPayout(slotID);

				// The track head and the jackpot panel are shown alternately.
				SlotTrackHead.SetActive(!isActive);
			}
		}

		private void Report(string reportString)
		{
			// Reporting happens only when extra logs are enabled in the config.
			if (Client.AppData.ConfigData.ExtraLogs.enabled == true)
			{
				Client.Analytics.ReportEvent(new QHSErrorUpSightEvent(reportString));
				Client.Monitor.LeaveBreadcrumb(reportString);
			}
		}

	}
}
