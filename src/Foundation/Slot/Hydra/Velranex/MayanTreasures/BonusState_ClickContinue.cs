namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures
{
	/// <summary>
	/// The bonus states (MTCoreBonusEnums) of the touch to continue into free spins.
	/// </summary>
	public enum BonusState_ClickContinue
	{
		BS_ClickContinue_Start = MTCoreBonusEnums.BONUS_STATE_TRIGGERED,
		BS_ClickContinue_MainLoop = MTCoreBonusEnums.BONUS_STATE_UPDATE,
		BS_ClickContinue_End = MTCoreBonusEnums.BONUS_STATE_SIMULATION
	}
}
