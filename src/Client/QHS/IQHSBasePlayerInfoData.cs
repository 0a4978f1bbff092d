/*
 * Extends ISGPlayer with profile data: first name, friend image and its URL, Facebook id, and a
 * max level. Level, XP and next-level XP are exposed as property-changed event objects, and
 * CreditsWithBonus is also read-only.
 */
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
	public interface IQHSBasePlayerInfoData : ISGPlayer
	{
		 string FirstName { get; }
         Texture2D FriendsImage { get; }
		 string FriendsImageURL { get; }
	     string FacebookId { get; }
		 SGUIntPropertyChangedEvent Level { get; }
		 uint MaxLevel { get; }
		 SGLongPropertyChangedEvent Xp { get; }
		 SGLongPropertyChangedEvent NextLevelXp { get; }
		 long CreditsWithBonus { get; }
	}
}
