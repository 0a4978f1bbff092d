namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures
{
	/// <summary>
	/// The bonus states (MTCoreBonusEnums) of a retrigger (and the tally, which shares them).
	/// </summary>
	public enum BonusState_Retrigger
	{
		BS_Retrigger_Start = MTCoreBonusEnums.BONUS_STATE_TRIGGERED,
		BS_Retrig_MidSingleUpdate = MTCoreBonusEnums.BONUS_STATE_UPDATE,
		BS_Retrigger_End = MTCoreBonusEnums.BONUS_STATE_SIMULATION
	}
}
