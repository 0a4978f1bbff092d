namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The game takes no input from the player for now (an intro is playing).
	/// </summary>
	public class SlotEventDisableInput : SlotEvent
	{
		public SlotEventDisableInput()
			: base(SlotEventTypes.DISABLE_INPUT)
		{
		}
	}
}
