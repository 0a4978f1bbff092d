/*
 * Declares two service contracts built on the same base service interfaces. The social service
 * holds friend and gift lists and offers actions to collect, send gifts, invite, ask for help and
 * share to a Facebook feed. The store service shows a store of a given type as a coroutine and
 * caches store data per store type.
 */
namespace RENNOTIA.Client.QHS
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using static RENNOTIA.Client.QHS.Analytics;
    using Assets.Sources.SG.Client.QHS.Services.Server.Response.DataObject.Features;
    using Facebook;
    using UnityEngine.Events;

    public interface IQHSSocialService : IDisposable, ISGLogging, ISGMonoBehaviourService, ISGService, ISGMonoBehaviour, ISGJsonReference
    {
        int ItemsToPrefatch { get; }

        List<QHSBasePlayerInfoData> CollectGiftsList { get; }

        List<QHSBasePlayerInfoData> SendGiftsList { get; }

        List<QHSBasePlayerInfoData> InvitableFriendList { get; }

        List<QHSBasePlayerInfoData> AskForHelpFriendList { get; }

        List<QHSBasePlayerInfoData> RequestedHelpFriendList { get; }
        
        List<QHSBasePlayerInfoData> ShownFriendsGiftList { get; set; }

        QHSSocialZoneFeatureData SocialZoneFeatureData { get; set; }

        int AmountOfAppFriends { get; }
        /// <summary>
        /// Both callbacks are optional and default to null; onError receives the exception.
        /// </summary>
        void InitAppFriendList(UnityAction onSuccess = null, UnityAction<Exception> onError = null);
        void ClearData();
        void CollectAll();
        void SendGifts(SocialSource socialSource, List<QHSBasePlayerInfoData> basePlayerInfoData = null);
        void InviteFriends(SocialSource socialSourcebool, bool isNewUI, List<QHSBasePlayerInfoData> basePlayerInfoData = null);
        void AskForHelp(List<QHSBasePlayerInfoData> basePlayerInfoData = null);
        /// <summary>
        /// closeDelegate is a Facebook SDK callback; dynamicData defaults to null.
        /// </summary>
        void ShareToFBFeed(ShareTypes type, FacebookDelegate closeDelegate, Dictionary<string, string> dynamicData = null);
    }

    public interface IQHSStoreService : IDisposable, ISGLogging, ISGMonoBehaviourService, ISGService, ISGMonoBehaviour, ISGJsonReference
    {
        /// <summary>
        /// Returns an IEnumerator, so callers drive it as a Unity coroutine, for example through
        /// StartCoroutine.
        /// </summary>
        IEnumerator ShowStore(StoreTypes storeType, string storeOrigin, string initiative);
        QHSStoreData LastStoreData { get; set; }
        QHSStoreData GetStoreFromCache(StoreTypes storeType);
        bool IsThereSpecialOffer();
        bool IsThereHotOffer();
        bool IsThereHappyHour();
        /// <summary>
        /// Keyed by StoreTypes, so the cache holds at most one store per type.
        /// </summary>
        Dictionary<StoreTypes, QHSStoreData> StoresCache { get; }
        
    }
}
