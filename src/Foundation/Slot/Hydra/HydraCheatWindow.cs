namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// The game's cheat menu (when cheating is enabled): a button per custom cheat, and the free-spin
	/// cheat that lands the trigger with the stops given per reel set ([set][reel][0]).
	/// </summary>
	public class HydraCheatWindow
	{
		public const string FREE_SPINS_CHEAT = "Free Spins";

		protected HydraReelSlotGame pGame;
		protected PhantomArrayList<HydraPhantomButton> pListButtons = new PhantomArrayList<HydraPhantomButton>();
		protected PhantomArrayList<bool> pListButtonInFreeSpins = new PhantomArrayList<bool>();
		protected System.Collections.Generic.Dictionary<int, bool> pListButtonOn = new System.Collections.Generic.Dictionary<int, bool>();
		protected int[][][] iFreeSpinCheatStops;
		protected bool bFreeSpinCheatAdded;

		public HydraCheatWindow(HydraReelSlotGame game)
		{
			pGame = game;
		}

		/// <summary>
		/// The free-spin cheat lands these stops; its button is added the first time.
		/// </summary>
		public void ActivateFreeSpinCheat(int[][][] stops)
		{
			if (!bFreeSpinCheatAdded) { AddCustomCheat(FREE_SPINS_CHEAT, CheatFreeSpins, false); }
			bFreeSpinCheatAdded = true;
			iFreeSpinCheatStops = stops;
		}

		/// <summary>
		/// bInFreeSpins: the cheat is offered during free spins rather than in the base game.
		/// </summary>
		public void AddCustomCheat(string label, HydraPhantomButton.HandleButtonEvent handler, bool bInFreeSpins)
		{
			pListButtons.Add(new HydraPhantomButton(label, handler));
			pListButtonInFreeSpins.Add(bInFreeSpins);
		}

		/// <summary>
		/// A cheat of the base game.
		/// </summary>
		public void AddCustomCheat(string label, HydraPhantomButton.HandleButtonEvent handler)
		{
			AddCustomCheat(label, handler, false);
		}

		/// <summary>
		/// Shows the cheat button at the index as on or off.
		/// </summary>
		public void SetCheatTextColor(int iButton, bool bOn)
		{
			pListButtonOn[iButton] = bOn;
		}

		/// <summary>
		/// The index of the cheat button added last.
		/// </summary>
		public int GetLastCustomButtonIndex()
		{
			return pListButtons.Size() - 1;
		}

		/// <summary>
		/// Changes the label of the cheat button at the index (it is pressed by its new label).
		/// </summary>
		public void SetCheatText(int iButton, string text)
		{
			pListButtons.At(iButton).SetLabel(text);
		}

		/// <summary>
		/// Presses the cheat's button (when cheating is enabled); false if there is no such cheat.
		/// </summary>
		public bool PressCheat(string label)
		{
			if (!PhantomGame.CONFIG_IsCheatingEnabled) { return false; }
			foreach (HydraPhantomButton button in pListButtons)
			{
				if (button.GetLabel() != label) { continue; }
				button.Press();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Each frame while the cheats are shown: the buttons' input (they are pressed through
		/// PressCheat).
		/// </summary>
		public void Update()
		{
		}

		void CheatFreeSpins(ButtonEvent e)
		{
			int set = pGame.IsDoingFreeSpins() ? 1 : 0;
			if (iFreeSpinCheatStops == null || iFreeSpinCheatStops[set] == null) { return; }
			HydraReelSet reelSet = pGame.GetReelSet(set);
			reelSet.CheatAllReels(iFreeSpinCheatStops[set]);
			reelSet.SetReelsToCheat();
		}
	}
}
