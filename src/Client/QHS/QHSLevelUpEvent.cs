/*
 * Event carrying level-up feature data, which only its constructor sets.
 */
namespace RENNOTIA.Client.QHS
{
    public class QHSLevelUpEvent
    {
        public QHSLevelUpEvent(QHSLevelUpFeatureData levelUpFeatureData)
        {
            LevelUpFeatureData = levelUpFeatureData;
        }

        public QHSLevelUpFeatureData LevelUpFeatureData { get; private set; }
    }
}
