namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// An in-game button: its label and the handler its press calls.
	/// </summary>
	public class HydraPhantomButton
	{
		public delegate void HandleButtonEvent(ButtonEvent e);

		protected string sLabel;
		protected HandleButtonEvent handler;

		public HydraPhantomButton(string label, HandleButtonEvent handlerIn)
		{
			sLabel  = label;
			handler = handlerIn;
		}

		public string GetLabel()
		{
			return sLabel;
		}

		public void SetLabel(string label)
		{
			sLabel = label;
		}

		public void Press()
		{
			if (handler != null) { handler(new ButtonEvent(this)); }
		}
	}
}
