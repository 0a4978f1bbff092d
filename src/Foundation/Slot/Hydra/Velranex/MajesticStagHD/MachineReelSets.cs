namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MajesticStagHD
{
	/// <summary>
	/// The reel sets (MajesticStagHDSlotEnums.REEL_SET_MAIN and REEL_SET_FREE).
	/// </summary>
	public enum MachineReelSets
	{
		MAIN = 0,
		FREE = 1
	}
}
