/*
 * Implements IGooglePlusService with fixed answers: it always reports being initialized and never
 * logged in, its UserId is null, and its Login returns without calling either callback.
 * AccessToken and Scope have private setters that nothing here assigns, so they stay null. Server
 * is filled from the "server" JSON property.
 */
using System;
using Newtonsoft.Json;
using RENNOTIA.Client.QHS;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.QHS.Services.GooglePlus
{
    public class GooglePlusService : QHSService, IGooglePlusService
    {
        #region Implementation of IGooglePlusService
        public bool IsInitialized
        {
            get
            {
                return true;
            }
        }
		
        public string UserId
        {
            get
            {
                return null;
            }
        }

        public string AccessToken
        {
            get;
            private set;
        }

        public string Scope
        {
            get;
            private set;
        }

        public bool IsLoggedIn
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region Implementation of IGooglePlusServer service
		
        [JsonProperty("server", Order = 0)]
        protected ISGServerService Server { get; private set; }

        private string UserEmail { get; set; }
        #endregion

        public void Login <U> (
            ISGFacebookLoginServerRequest request,
            UnityAction<U> onSuccess = null,
            UnityAction<Exception> onError = null)
            where U : class, ISGServerResponse
        {
        }
    }
}
