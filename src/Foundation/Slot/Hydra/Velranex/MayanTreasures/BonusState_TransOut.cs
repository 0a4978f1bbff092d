namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures
{
	/// <summary>
	/// The bonus states (MTCoreBonusEnums) of the transition out of free spins.
	/// </summary>
	public enum BonusState_TransOut
	{
		BS_TransOut_Start = MTCoreBonusEnums.BONUS_STATE_TRIGGERED,
		BS_TransOutPy2 = MTCoreBonusEnums.BONUS_STATE_UPDATE,
		BS_TransOut_End = MTCoreBonusEnums.BONUS_STATE_SIMULATION
	}
}
