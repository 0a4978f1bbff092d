namespace RENNOTIA.Client.QHS.Services.GooglePlus
{
    using System;
    using UnityEngine;
    using UnityEngine.Events;

    /// <summary>
    /// Proxy to the Google+ service.
    /// </summary>
    public interface IGooglePlusService : IDisposable, ISGLogging, ISGService, ISGSocialNetworkService, ISGJsonReference
    {
        /// <summary>
        /// Flag to test whether the service is ready to accept requests.
        /// </summary>
        bool IsInitialized { get; }

        /// <summary>
        /// The user id of this service.
        /// </summary>
        string UserId { get; }

        /// <summary>
        /// The access token use to access this service.
        /// </summary>
        string AccessToken { get; }

        /// <summary>
        /// The list of permissions associated with the provided access token.
        /// </summary>
        string Scope { get; }

        /// <summary>
        /// Login to the server with the request made and response given.
        /// </summary>
        /// <param name="request">The request to invoke.</param>
        /// <param name="onSuccess">The success with the response made.</param>
        /// <param name="onError">The failure reason for the login call.</param>
        /// <typeparam name="U">The response type.</typeparam>
        void Login<U>(ISGFacebookLoginServerRequest request, UnityAction<U> onSuccess = null, UnityAction<Exception> onError = null)
            where U : class, ISGServerResponse;
    }
}
