/*
 * Event object reporting which daily bonus type's animation has finished.
 */
namespace RENNOTIA.Client.QHS
{
    public class QHSBonusAnimationFinishEvent
    {
        public QHSDailyBonusController.DailyBonusEnum BonusType;

        public QHSBonusAnimationFinishEvent(QHSDailyBonusController.DailyBonusEnum bonusType)
        {
            BonusType = bonusType;
        }       
    }
}
