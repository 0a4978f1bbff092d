/*
 * Lists the first-time tutorial kinds; None is last, so its value equals the count of real kinds
 * (20), and adding a kind before it shifts that value.
 */
namespace RENNOTIA.Foundation.Slot
{
    public enum FirstTimeTutorialTypes
    {
        InitialAsylum,
        FirstTimeTownSquare,
        FirstTimeSlotList,
        FirstTimeBadges,
        FirstTimePlayers,
        FirstTimeAfterlife,
        FirstTimeAfterlifeBonusRound,
        FirstTimeBackToLocation,
        FirstTimeGallery,
        FirstTimeMiniGame,
        SecondTimeMiniGame,
        FirstTimeBadgeEarned,
        FirstTimeBatteryFull,
        FirstTimeStats,
        FinalChallengeAwaits,
        FirstTimeBackButton,
        FirstTimeGalleryButton,
        FirstTimeShowPlayerGalleryButton,
        FirstTimeMiniGameMeter,
        InsufficientFunds,
        None
    }
}
