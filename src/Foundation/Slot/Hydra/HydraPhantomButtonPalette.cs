namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// A group of in-game buttons that one listener hears: while the palette is enabled, a press of
	/// a button not yet selected selects it and is handed on; a release of the pointer over a
	/// button presses it.
	/// </summary>
	public class HydraPhantomButtonPalette
	{
		protected PhantomArrayList<HydraPhantomButton> pListButtons  = new PhantomArrayList<HydraPhantomButton>();
		protected PhantomArrayList<bool>               pListSelected = new PhantomArrayList<bool>();
		protected HydraPhantomButton.HandleButtonEvent handler;
		protected bool bEnabled = true;

		/// <summary>
		/// bSelected: the button starts selected, so a press of it is not handed on.
		/// </summary>
		public void AddButton(HydraPhantomButton pButton, bool bSelected)
		{
			pListButtons.Add(pButton);
			pListSelected.Add(bSelected);
			pButton.AttachHandleButtonEventDelegate(HandleButtonPressed);
		}

		public void AttachHandleButtonEventDelegate(HydraPhantomButton.HandleButtonEvent handlerIn)
		{
			handler = handlerIn;
		}

		public void SetEnabled(bool bEnabledIn)
		{
			bEnabled = bEnabledIn;
		}

		void HandleButtonPressed(ButtonEvent e)
		{
			int index = pListButtons.IndexOf(e.button);
			if (!bEnabled || index < 0 || pListSelected[index]) { return; }
			pListSelected[index] = true;
			if (handler != null) { handler(e); }
		}

		/// <summary>
		/// The pointer's release over an enabled palette presses the first button under it.
		/// </summary>
		public void Update()
		{
			if (!bEnabled || !PhantomUtil.IsMouseButtonUp()) { return; }
			PhantomPoint point = PhantomUtil.GetCurrentMouseCoord();
			for (int i = 0; i < pListButtons.Size(); i++)
			{
				if (!pListSelected[i] && pListButtons[i].GetRect() != null && pListButtons[i].GetRect().Contains(point))
				{
					pListButtons[i].Press();
					return;
				}
			}
		}
	}
}
