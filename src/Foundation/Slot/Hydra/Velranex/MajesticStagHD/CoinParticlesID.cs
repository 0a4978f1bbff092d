namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MajesticStagHD
{
	/// <summary>
	/// The coin particle systems of the celebrations, by the celebration level they play at.
	/// </summary>
	public enum CoinParticlesID
	{
		BRONZE_COINS = 1,
		SILVER_COINS = 2,
		GOLD_COINS_BILL = 3
	}
}
