using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.CarnivoreCash
{
	[RequireComponent(typeof(CarnivoreCashSlotGame))]
	public class HDSlotCarnivoreCashGameController : SGSlotGameController<CarnivoreCashSlotGame>
	{
		protected override void Awake()
		{
			base.Awake();
			// The game turns its in-game dashboard off for its bonus, so it needs one; the flag is
			// static and another game's controller may have cleared it.
			HydraReelSlotGame.CONFIG_UsingInGameDashboard = true;
		}
	}
}
