/*
 * Shows a max-bet tooltip, made of a text bubble and a pulsing button overlay, after a level-up
 * when the config flag is on. A level-up data event subscribes to the popups-finished event. When
 * popups finish, the handler unsubscribes and, if the max bet rose at the last level-up, shows
 * both parts. The next bet button click then hides the overlay at once and, for an increment,
 * raises the bet.
 */
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.QHS
{
	public class QHSTooltipController : QHSViewController
	{
		[SerializeField]
		private QHSButtonOverlayViewController buttonOverlay;

		[SerializeField]
		private QHSTextBubbleViewController textBubble;

		private bool featureEnabled;
		private bool shouldShowButtonOverlay;
		private bool shouldShowTextBubble;
		private bool isShowingButtonOverlay;

		public void Start()
		{
			// Read once in Start; every show and hide method returns early while it is false.
			featureEnabled = Client.AppData.ConfigData.LevelUp.MaxBetTooltip;
			if (featureEnabled)
			{
				Add<QHSLevelUpFeatureData>(OnLevelUpDataReceived);
			}
		}

		public void OnDestroy()
		{
			if (featureEnabled)
			{
				Remove<QHSLevelUpFeatureData>(OnLevelUpDataReceived);
				// Also removes the popups-finished handler, in case a level-up arrived but popups
				// never finished.
				Remove<QHSPopupService.FinishedShowingPopupsEvent>(OnFinishedShowingPopups);
			}
		}

		public void ShowAll()
		{
			if (!featureEnabled)
			{
				return;
			}

			ShowTextBubble();
			ShowButtonOverlay();
		}

		public void ShowTextBubble()
		{
			if (!featureEnabled)
			{
				return;
			}

			shouldShowTextBubble = false;
			textBubble.ShowBubble();
		}

		public void ShowButtonOverlay()
		{
			if (!featureEnabled)
			{
				return;
			}

			if (isShowingButtonOverlay)
			{
				return;
			}

			isShowingButtonOverlay = true;
			buttonOverlay.FadeIn(true);
		}

		public void HideButtonOverlay(bool immediate)
		{
			if (!featureEnabled)
			{
				return;
			}

			if (!isShowingButtonOverlay)
			{
				return;
			}

			isShowingButtonOverlay = false;
			buttonOverlay.FadeOut(immediate);
		}

		public void OnBetChangeButtonClicked(bool increment)
		{
			if (!shouldShowButtonOverlay)
			{
				return;
			}

			// During autospin, the click only stops the spinning and leaves the overlay up for a
			// later click.
			if (Client.SlotsService.Interface.IsAutoSpinning)
			{
				Client.SlotsService.Interface.StopAutoSpinning();
				return;
			}

			if (!Client.Slots.Interface.Enabled)
			{
				return;
			}

			// Cleared first, so only one click per showing hides the overlay and raises the bet.
			shouldShowButtonOverlay = false;
			HideButtonOverlay(true);

			if (increment)
			{
				Client.Slots.Interface.IncrementBet();
			}
		}

		private void OnLevelUpDataReceived(QHSLevelUpFeatureData data)
		{
			Add<QHSPopupService.FinishedShowingPopupsEvent>(OnFinishedShowingPopups);
		}

		private void OnFinishedShowingPopups(QHSPopupService.FinishedShowingPopupsEvent evt = null)
		{
			// Unsubscribes at once, so each subscription made by a level-up fires once.
			Remove<QHSPopupService.FinishedShowingPopupsEvent>(OnFinishedShowingPopups);

			if (Client.SlotsService.DidMaxBetUpdateAtLastLevelup())
			{
				shouldShowTextBubble = true;
				shouldShowButtonOverlay = true;
				ShowAll();
			}
		}
	}
}
