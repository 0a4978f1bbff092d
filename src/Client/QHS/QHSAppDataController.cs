/*
 * Holds Facebook permission name strings and a controller for the app's feature and config data.
 * On Awake the controller gets the bonus wheel, themes and config records from
 * Client.Server.AddRecord, then registers OnGameSettingsReceived for game settings responses.
 */
namespace RENNOTIA.Client.QHS
{
    public struct FBPermissions
    {
        public static string PublicPermission = "public_profile";

        public static string PublicActions = "publish_actions";

        public static string UserFriends = "user_friends";
    }

    public class QHSAppDataController : QHSMonoBehaviour
    {
        private string PrvGuestIdKey = "PrvGuestIdKey";

        public QHSGameSettingsData GameSettings { get; private set; }

        public QHSBonusWheelFeatureData WheelFeature { get; private set; }
        public QHSThemesFeatureData ThemesFeatureData { get; private set; }
        public QHSConfigData ConfigData { get; private set; }

        protected virtual void Awake()
        {
            base.Awake();

            WheelFeature = Client.Server.AddRecord<QHSBonusWheelFeatureData>();
            ThemesFeatureData = Client.Server.AddRecord<QHSThemesFeatureData>();
            ConfigData = Client.Server.AddRecord<QHSConfigData>();
            Add<QHSGameSettingsResponse>(OnGameSettingsReceived);
        }

        /// <summary>
        /// GameSettings stays null until the first QHSGameSettingsResponse arrives here. Each later
        /// response replaces it, because the setter is private and only this method assigns it.
        /// </summary>
        protected virtual void OnGameSettingsReceived(QHSGameSettingsResponse gameSettingsResponse)
        {
            GameSettings = gameSettingsResponse.GameSettingsData;
        }
    }
}
