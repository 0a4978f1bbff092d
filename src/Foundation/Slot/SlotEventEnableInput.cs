namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The game takes the player's input again.
	/// </summary>
	public class SlotEventEnableInput : SlotEvent
	{
		public SlotEventEnableInput()
			: base(SlotEventTypes.ENABLE_INPUT)
		{
		}
	}
}
