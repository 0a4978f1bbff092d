namespace RENNOTIA.Foundation.Slot
{
	using System.Collections;
	using UnityEngine;

	/// <summary>
	/// Base of a slot game component; the SGSlotGameController beside it drives the game through these
	/// members, and the game reports back through SlotEventDispatcher.
	/// </summary>
	public abstract class SlotGame : MonoBehaviour, ISGSlotGameController
	{
		public static bool CONFIG_AntiCheatEnabled;

		public ISGSlotGameControllerInterface SlotInterface { get; set; }

		/// <summary>
		/// Progress of Load, from 0 to 1.
		/// </summary>
		public abstract float LoadProgress { get; }

		/// <summary>
		/// Whether the dashboard stays usable while the paycharts are shown.
		/// </summary>
		public abstract bool DashboardControlsPaycharts { get; }

		/// <summary>
		/// Loads the game's assets, math and reels; throws on failure.
		/// </summary>
		public abstract IEnumerator Load();

		public abstract void SetCredits(long credits);

		public abstract void SetBetPerLine(long betPerLine);
	}
}
