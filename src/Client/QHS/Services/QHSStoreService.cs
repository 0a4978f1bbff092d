/*
 * Keeps one data record per store type, registered with the server service at start, and opens
 * stores on request. ShowStore finds the record and asks the server for the store while its type
 * is still Invalid. It then stamps impression data and hands off to LoadStore. LoadStore picks a
 * themed asset, or a default chosen by item count, and retries with the default if the themed
 * screen fails to load. StartService must run before any other member, because it creates the
 * cache.
 */
using RENNOTIA.Client.QHS;
using RENNOTIA.Client.QHS.Events;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RENNOTIA.Client.QHS.Services 
{
	public class QHSStoreService : QHSMonoBehaviourService, IQHSStoreService
	{
		private const string DefaultFiveItemStoreAssetName = "FiveItemsBuyCoinsStore";
		private const string DefaultThreeItemStoreAssetName = "ThreeItemsOutOfCoinsStore";
		private const string DefaultOneItemStoreAssetName = "OneItemSpecialStore";
		
		
		#region Properties
		/// <summary>
		/// Filled once in StartService; for a type not added there, ShowStore logs an error and
		/// GetStoreFromCache returns null.
		/// </summary>
		public Dictionary<StoreTypes, QHSStoreData> StoresCache { get; private set; }

		private QHSStoreData mLastStoreData ;
		public QHSStoreData LastStoreData { 
			get{return mLastStoreData;}
			set{mLastStoreData = value;}
		}
		#endregion Properties

		#region Public methods
		public override void StartService()
		{

			base.StartService();

		   StoresCache = new Dictionary<StoreTypes, QHSStoreData>();

		   StoresCache.Add(StoreTypes.BuyCoins, (QHSStoreData)Client.ServerService.AddRecord<QHSBuyCoinsFeatureData>());
		   StoresCache.Add(StoreTypes.OutOfCoins, (QHSStoreData)Client.ServerService.AddRecord<QHSOutOfCoinsFeatureData>());
		   StoresCache.Add(StoreTypes.LeadrBar, (QHSStoreData)Client.ServerService.AddRecord<QHSLeadrBarFeatureData>());
		  StoresCache.Add(StoreTypes.HotOffer, (QHSStoreData)Client.ServerService.AddRecord<QHSHotOfferFeatureData>());
		  StoresCache.Add(StoreTypes.TimedOffer, (QHSStoreData)Client.ServerService.AddRecord<QHSTimedOfferFeatureData>());
		  StoresCache.Add(StoreTypes.SpecialOffer, (QHSStoreData)Client.ServerService.AddRecord<QHSSpecialOfferFeatureData>());
		  StoresCache.Add(StoreTypes.SplashSale, (QHSStoreData)Client.ServerService.AddRecord<QHSSplashSaleFeatureData>());
		  StoresCache.Add(StoreTypes.FirstTimeBuyers, (QHSStoreData)Client.ServerService.AddRecord<QHSFirstTimeBuyersFeatureData>());
		  StoresCache.Add(StoreTypes.HappyHour, (QHSStoreData)Client.ServerService.AddRecord<QHSHappyHourFeatureData>());
		}		
		
		public IEnumerator ShowStore(StoreTypes storeType, string storeOrigin, string initiative)
		{
			QHSStoreData store;
			if(!StoresCache.TryGetValue(storeType , out store)) {
				LogError("Unable to locate store data for store type: " + storeType);
				yield break;
			}

	#pragma warning disable 618
			// A record whose type is still Invalid triggers a server request before anything is
			// shown.
			if(store.Type == StoreTypes.Invalid) {
				QHSServerResponse success = null;
				Exception ex = null;
				Client.ServerService.Send<QHSStoreResponse>(new QHSStoreRequest(Client.Account.PlayerInfo.ID , storeType),null,
															response => { success = response;},
															null,error => { ex = error; });
			
	#pragma warning restore 618

				// Polls once per frame until either callback fires; an error shows an exception
				// popup and ends the coroutine.
				while(success == null && ex == null) {
					yield return null;
				}
				if(ex != null) {
					Client.Popups.AddPopup(QHSPopupService.PopupPriority.Error , QHSPopupService.Templates.GenerateExceptionPopup(ex));
					yield break;
				}
			}
			
			// Checked again after the request; if the record is still Invalid, the store-closed
			// popup is shown instead.
			if(store.Type != StoreTypes.Invalid) {

				// Each showing gets a fresh impression ID along with its origin and initiative,
				// written onto the cached record itself.
				StoresCache[storeType].ImpressionId = Guid.NewGuid();
				StoresCache[storeType].StoreOrigin = storeOrigin;
				StoresCache[storeType].Initiative = initiative;
				LastStoreData = store;

				yield return StartCoroutine(LoadStore(store));
			}
			else {
				Client.Popups.AddPopup(QHSPopupService.PopupPriority.Error , QHSPopupService.Templates.GenerateStoreClosePopup()) ;
			}
		}
		#endregion Public methods

		#region Private Methods
		
		private IEnumerator LoadStore(QHSStoreData storeData) 
		{
			string asset = GetStoreDefaultTheme(storeData);
			bool assetLoadSuccess = true;
			// The theme asset is used only when it is named and listed in the client asset
			// manifest; otherwise the default stays, and the miss is logged and reported as a
			// handled exception.
			if(storeData.Theme != null && 
			   !string.IsNullOrEmpty(storeData.Theme.AssetName) &&
			   Client.Assets.Manifest.ClientAssets.ContainsKey(storeData.Theme.AssetName) ) {
					asset = storeData.Theme.AssetName; 
			}
			else {
					string errorStoreAsset = "null";
					if(storeData.Theme != null && storeData.Theme.AssetName != null) {
						errorStoreAsset = storeData.Theme.AssetName;
					}
					string error = string.Format("Asset {0} isn't supported using default",errorStoreAsset);
					LogError(error);
					Client.Monitor.LogHandledException(new Exception(error));
			}
			
			StartScreenParams screenParams = new StartScreenParams(asset,true,true,false,false) {
				Bundle = new Dictionary<string,object>() { { "StoreData", storeData } },
				OnExceptionDelegate = a => assetLoadSuccess = false
			};
			yield return StartCoroutine(Client.Screens.StartScreen<QHSPopupViewController>(screenParams));
			
			//If the store load failed we want to send a message to crittercism and open default asset store
			if( !assetLoadSuccess ) {
				// Retries with the default asset on the same params; if the default was the asset
				// that failed, the same asset is tried again.
				string error = string.Format("Failed To load store's asset {0}",asset);
				LogError(error);
				Client.Monitor.LogHandledException(new Exception(error));
				
				//override the screen assets name for start screen
				screenParams.AssetName = GetStoreDefaultTheme(storeData);
				yield return StartCoroutine(Client.Screens.StartScreen<QHSPopupViewController>(screenParams));
			}
		}
		
		public QHSStoreData GetStoreFromCache(StoreTypes storeType)
		{
			if(StoresCache.ContainsKey(storeType))	{
				return StoresCache[storeType];
			}
			
			return null;
		}

		public bool IsThereSpecialOffer()
		{
			// An offer counts as present only when its cached record has a non-null Items array.
			return StoresCache.ContainsKey(StoreTypes.SpecialOffer) && StoresCache[StoreTypes.SpecialOffer].Items != null;
		}

		public bool IsThereHotOffer()
		{
			return StoresCache.ContainsKey(StoreTypes.HotOffer) && StoresCache[StoreTypes.HotOffer].Items != null;
		}

		public bool IsThereHappyHour()
		{
			return StoresCache.ContainsKey(StoreTypes.HappyHour) && StoresCache[StoreTypes.HappyHour].Items != null;
		}
		
		/// <summary>
		/// Picks a default layout by item count: 0 to 2 items give the one-item asset, exactly 3
		/// give the three-item asset, and 4 or more give the five-item asset; for example, 5 items
		/// map to the five-item store.
		/// </summary>
		private string GetStoreDefaultTheme(QHSStoreData storeData) 
		{
			//choose theme by store items count
			if(storeData.Items.Length < 3) {
				return DefaultOneItemStoreAssetName;
			}
			else if(storeData.Items.Length == 3) {
				return DefaultThreeItemStoreAssetName;
			}
			
			return DefaultFiveItemStoreAssetName;
		}
		
		#endregion //Private Methods
	}
}
