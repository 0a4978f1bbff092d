namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// The actions queued to run on a game at their times; nothing queues one.
	/// </summary>
	public class HydraActionQueue
	{
		public void Update(HydraReelSlotGame game)
		{
		}
	}
}
