using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HandOfTheDevil
{
    /// <summary>
    /// HD_HandOfTheDevil
    /// </summary>
    [RequireComponent(typeof(HandOfTheDevilSlotGame))]
    public class HDSlotHandOfTheDevilGameController : SGSlotGameController<HandOfTheDevilSlotGame>
    {
    }
}
