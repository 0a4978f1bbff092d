namespace RENNOTIA.Client.QHS
{
    /** Analytics tracks all the enums to make sure they are compatible between client and backend
     * 
     * 1. Each enumeration value in client MUST have a corresponding value in the backend and both MUST have exactly the same value
     * 2. To obtain the value corresponding to an enum in the client use the following command: (((int)Analytics.SettingOrigin.Setting).ToString())
     * 
     * Invoke the static function like this:
     * 
     * {Analytics.SettingItem.NotificationsOn} -> will get you the string value like: 'NotificationsOn' for game analytics.
     * {((int)Analytics.SettingItem.NotificationsOn).ToString()} will get you the int value as a string like: '1' for the logging flow.
     */
    public static class Analytics
    {
        /// <summary>
        /// The flags are checked in order, so overlapping flags resolve to the first match. A bet
        /// that is both max and min reports MaxBet, and RegularBet is returned only when all three
        /// flags are false.
        /// </summary>
        public static SpinBetType GetSpinBetType(bool isMaxBet, bool isMinBet, bool isDefault)
        {
            if (isMaxBet)
            {
                return SpinBetType.MaxBet;
            }
            if (isMinBet)
            {
                return SpinBetType.MinBet;
            }
            if (isDefault)
            {
                return SpinBetType.DefaultBet;
            }

            return SpinBetType.RegularBet;
        }

        /// <summary>
        /// Values are implicit, so appending a member at the end is the only change that keeps
        /// existing numbers. Here Signout is 7 and must match the backend.
        /// </summary>
        public enum SettingItem
        {
            None = 0,
            NotificationsOn,
            NotificationsOff,
            SoundsOn,
            SoundsOff,
            JackpotWinOn,
            JackpotWinOff,
            Signout
        }

        public enum CoinsSource
        {
            /// <summary>
            /// Member names are sent as strings to game analytics, so renaming one changes the
            /// value sent. LevelUpBonus is 8.
            /// </summary>
            None = 0,
            ConnectIncentive,
            MustUpdateInsentive,
            GiftCollected,
            AskForCoinsBonus,
            ReferralBonus,
            WheelOfFortune,
            Purchase,
            LevelUpBonus
        }

        public enum SettingOrigin
        {
            None = 0,
            Setting,
            InGame
        }

        public enum RegistrationSource
        {
            None = 0,
            WelcomeScreen,
            LobbyBanner,
            LobbyPromoCube,
            LobbySetting,
            LobbySendGift,
            LobbyCollectGift,
            LobbyInviteFriend,
            SocialZone,
            InviteFriend,
            SendGift
        }

        public enum PurchaseState
        {
            PurchaseNone = 0,
            PurchaseSucceeded,
            PurchaseFailed,
            PurchaseCancelled
        }

        public enum SocialSource
        {
            None = 0,
            SocialRewardsSend,
            SocialRewards,
            SendButton,
            InviteButton,
            Mission
        }

        public enum SpinBetType
        {
            None = 0,
            MaxBet,
            MinBet,
            RegularBet,
            DefaultBet
        }

        public enum UnlockedSlotItem
        {
            None = 0,
            PlayNow,
            Close
        }

        /// <summary>
        /// There is no None member, so luckyChest is 0 and is also the default value of an unset
        /// field.
        /// </summary>
        public enum MissionType
        {
            luckyChest,
            MOTD,
        }
        public enum PromotionCubeEvent
        {
            PromotionCubeNone = 0,
            PromotionCubeClick,
            PromotionCubeMinimized,
            PromotionCubeMaximized,
        }
    }
}
