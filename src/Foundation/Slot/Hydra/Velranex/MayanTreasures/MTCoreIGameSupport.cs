/*
 * Declares game queries and setters grouped as free spins, reel sets, retrigger rules and bonus
 * code update. They cover mode flags, reel sets and plate sprites, wait-for-input flags, free spin
 * counts and bet amounts.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures
{
	public interface MTCoreIGameSupport
	{
		// Free Spins

		bool				IsDoingInstaSpins();
		bool				IsDoingSkillStop();
		bool				IsDoingFreeSpins();
		bool				IsRetriggered();

		// Reel Sets

		PhantomSprite								GetDummyTimer();
		PhantomSprite								GetMainReelPlateSprite();
		PhantomSprite								GetFreeReelPlateSprite();
		/// <summary>
		/// Takes an explicit set ID, whereas GetAppropriateReelSet and GetAppropriateReelSetID take
		/// no argument.
		/// </summary>
		HydraReelSet								GetReelSet( int iSetID );
		HydraReelSet								GetAppropriateReelSet();
		RenderStates								GetRenderState();
		void										SetFreeSpinWinOffset();
		long										GetFreeSpinWinAmount();
		long										GetFreeSpinOffset();
		PhantomArrayList<WinningLineInfo>			GetDummyPaylines( HydraReelSet pSet );
		HydraSlotCelebrations						GetCelebrationManager();
		int											GetAppropriateReelSetID();

		// Vegas retrigger rules

		void										SetRetriggered( bool retriggered );
		void										SetWaitForUserInput( bool waitForInput );
		bool										IsWaitingForUserInput();

		// bonus code update

		bool										IsShowingAsCash();
		int											GetRemainingFreeSpins();
		void										SetNumberOfFreeSpins( int freeSpins );
		void										AdjustNumberOfFreeSpins( int adjustment, bool bIncrease );
		void										CheckPayoutStatus();
		/// <summary>
		/// Returns long, like the other amount getters here, while the free spin counts are int.
		/// </summary>
		long										GetTotalBetAmount( bool includeFeatureBet );
		long										GetBetPerLine();
	};
}
