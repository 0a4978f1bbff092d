/*
 * Reel set indices passed to GetReelSet: 0 for the main set, 1 for free spins, and 2 sets in all.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures
{
	public class MTCoreEnums
	{
		public const int REEL_SET_MAIN 				= 0;
		public const int REEL_SET_FREE				= 1;
		public const int REEL_SET_COUNT				= 2;
	}
}
