using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
	public class QHSSlotGameController : QHSScreenViewController
	{
		public const string AssetName = "SlotGame";

		/// <summary>
		/// The base list is modified in place; this is safe only if the base returns a new list on
		/// each call.
		/// </summary>
		public override List<QHSPopupService.PopupPriority> SupportedPopups()
		{
			var priorities = base.SupportedPopups ();

			// Disable some default popups on this screen.
			priorities.Remove (QHSPopupService.PopupPriority.DailyBonus);
			priorities.Remove (QHSPopupService.PopupPriority.SpecialOffer);
			priorities.Remove (QHSPopupService.PopupPriority.Promotion);

			return priorities;
		}

		// The device back button is ignored on this screen
		protected override void OnDeviceBackPressed( OnDeviceBackPressedEvent evt )
		{
		}
	}
}
