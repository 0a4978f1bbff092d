namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures
{
	/// <summary>
	/// The bonus states (MTCoreBonusEnums) of the transition into free spins.
	/// </summary>
	public enum BonusState_TransIn
	{
		BS_TransIn_Start = MTCoreBonusEnums.BONUS_STATE_TRIGGERED,
		BS_TransInPy1 = MTCoreBonusEnums.BONUS_STATE_INIT,
		BS_TransIn_End = MTCoreBonusEnums.BONUS_STATE_SIMULATION
	}
}
