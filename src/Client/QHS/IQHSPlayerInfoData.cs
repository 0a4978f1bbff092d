/*
 * Full player info contract. On top of the base player data it adds guest id, lifetime spins, last
 * game, purchase count, analytics event data, a new-player flag, level progress, login method,
 * registration source and a settable Facebook profile.
 */
using static Assets.Sources.SG.Client.QHS.Services.Server.Response.DataObject.QHSFacebookData;
using RENNOTIA.Client;
using UnityEngine;
using Facebook;
using IFacebook;
using Newtonsoft.Json;

using analytics = RENNOTIA.Client.QHS.Analytics;

namespace RENNOTIA.Client.QHS
{
	/// <summary>
	/// Listing ISGPlayer here adds nothing, because IQHSBasePlayerInfoData already extends it.
	/// </summary>
	public interface IQHSPlayerInfoData : ISGPlayer, IQHSBasePlayerInfoData
	{
		 int GuestId { get; }
		 long TotalLifetimeSpins { get; }
		 int LastGameId { get; }
		 uint TotalPurchaseCount { get; }
		 QHSPlayerAnalyticsEventData EventData { get; }
		 bool IsNew { get; }
		 SGFloatPropertyChangedEvent LevelProgress { get; }
		 LoginMethod LoginMethod { get; }
		 analytics.RegistrationSource RegistrationSource { get; }
		 FBProfileJsonData Me { get; set; }
	}
}
