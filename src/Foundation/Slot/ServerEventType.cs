/*
 * Server and platform event kinds numbered from 0 in listed order (MEGABONUS_AWARD is 0,
 * GAME_LIST_LOADED is 26); NO_EVENT sits at 19, so default(ServerEventType) is MEGABONUS_AWARD,
 * not NO_EVENT.
 */
namespace RENNOTIA.Foundation.Slot
{
    public enum ServerEventType
    {
        MEGABONUS_AWARD,
        NEW_GIFT_LIST,
        NEW_FRIEND_LIST,
        CREDITS_CHANGE,
        SHOW_STORE,
        PURCHASE_COMPLETE,
        VOLUME_CHANGE,
        INTERNET_LOST,
        INTERNET_FOUND,
        INTERNET_ERROR,
        GIFT_RESPONSE,
        CREDIT_PURCHASE,
        RESTORE_TRANSACTIONS,
        RESTORE_TRANSACTIONS_ERROR,
        ASSET_BUNDLE_ERROR,
        STORE_PRICES_INITIALIZED,
        FREE_COINS_COLLECT,
        PURCHASE_FAILURE,
        BONUS_COLLECT,
        NO_EVENT,
        PLAYER_GROUPS_LOADED,
        GIFTS_ACCEPTED,
        COIN_FINDER_COLLECT,
        PLAYER_INFO_RETURNED,
        UPDATE_TABSHELF,
        CLOSE_TABSHELF,
        GAME_LIST_LOADED
    }
}
