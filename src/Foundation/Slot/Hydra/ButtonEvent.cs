namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// The press of an in-game button, given to its handler.
	/// </summary>
	public class ButtonEvent
	{
		public HydraPhantomButton button;

		public ButtonEvent(HydraPhantomButton buttonIn)
		{
			button = buttonIn;
		}
	}
}
