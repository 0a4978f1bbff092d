using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.CarnivoreCash
{
	[RequireComponent(typeof(CarnivoreCashSlotGame))]
	public class HDSlotCarnivoreCashGameController : SGSlotGameController<CarnivoreCashSlotGame>
	{
	}
}
