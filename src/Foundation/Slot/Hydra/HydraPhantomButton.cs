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
		protected PhantomRect rect;
		protected int iEventID;

		public HydraPhantomButton(string label, HandleButtonEvent handlerIn)
		{
			sLabel  = label;
			handler = handlerIn;
		}

		/// <summary>
		/// A button over the rect of the screen (its art, drawn at the mid position, is blank).
		/// </summary>
		public HydraPhantomButton(PhantomRect rectIn, PhantomPoint midPosition, AnimatingTileMap pAnimUp, AnimatingTileMap pAnimDown, PhantomSample pSampleClick, HandleButtonEvent handlerIn)
		{
			rect    = rectIn;
			handler = handlerIn;
		}

		public PhantomRect GetRect()
		{
			return rect;
		}

		/// <summary>
		/// The id the button's press is known by.
		/// </summary>
		public void SetEventID(int id)
		{
			iEventID = id;
		}

		public int GetEventID()
		{
			return iEventID;
		}

		/// <summary>
		/// Another handler hears the button's presses too.
		/// </summary>
		public void AttachHandleButtonEventDelegate(HandleButtonEvent handlerIn)
		{
			handler += handlerIn;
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
