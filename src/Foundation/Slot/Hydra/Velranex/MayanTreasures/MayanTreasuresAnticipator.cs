/*
 * Anticipation rules for this game, built on MTCoreAnticipator and the counter's number of reels
 * holding bonus symbols. Starting applies at reel 1 once any reel has held a bonus symbol; it
 * stops reel 2 after AnticipationDelay1. Continuing stops the next reel after AnticipationDelay2
 * and sets its spin speed. Stopping applies when fewer reels hold bonus symbols than iReelID, or
 * when iReelID is past 2. Example: landing reel 2 with one bonus reel gives 1 < 2, which is true.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures
{
	public class MayanTreasuresAnticipator : MTCoreAnticipator
	{
		public float AnticipationDelay1 = 0.5f * 1000;
		public float AnticipationDelay2 = 2.0f * 1000;


		public MayanTreasuresAnticipator (MTCoreIGameSupport supportGame, MTCoreSymbolCounter counter) : base (supportGame, counter)
		{
		}

		public override void Draw ()
		{
			return;
		}

		protected override bool ShouldStartAnticipating (HydraReelSet pSet, int iReelID)
		{
			return (bonusCounter.GetReelsWithBonusCount() > 0 && iReelID == 1);
			
		}

		protected override void StartAnticipating (HydraReelSet pSet, int iReelID)
		{
			pSet.StopReel(iReelID+1, AnticipationDelay1);
		}

		protected override bool ShouldStopAnticipating (HydraReelSet pSet, int iReelID)
		{
			return bonusCounter.GetReelsWithBonusCount() < iReelID || iReelID > 2;
		}
		
		protected override void ContinueAnticipating (HydraReelSet pSet, int iReelID)
		{
			pSet.StopReel(iReelID+1, AnticipationDelay2);
			pSet.GetReel(iReelID+1).fSpinPixelsPerSecond = .005325f;
		}

		protected override void StopAnticipating ()
		{
			return;
		}
	}
}
