/*
 * Extends ISGAdjustService with a single call that reports the player's new level as an int.
 */
using System;

namespace RENNOTIA.Client.QHS
{
	public interface IQHSCampaignTrackingService : IDisposable, ISGAdjustService
	{
		void PlayerLevelChanged(int level);
	}
}
