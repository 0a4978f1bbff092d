/*
 * Downloads a bundle's bytes from a URL through the WWW service as a coroutine, with a per-attempt
 * timeout and a limit on attempts. The callbacks store the bytes and set mComplete, reset the
 * timer on progress, and pass errors to the bundle's OnException, while Download polls every
 * frame. OnComplete is raised at the end with the bytes, or with null after a cancel or when no
 * download completed. Retries and Timeout should be set before Download runs, because a Retries of
 * zero means no attempt is made.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;


namespace RENNOTIA.Client
{
    public class SGAssetBundleDownloader
    {
        public delegate void CompleteHandler( SGBaseAssetBundleManifest bundle, byte[] bytes );
        public int                             Retries         { get; set; }
        public float                           Timeout         { get; set; }
        public ISGLoggingService               Logger          { get; set; }
        public CompleteHandler                 OnComplete      { get; set; }

        private SGBaseAssetBundleManifest     mBundle;
        private ISGWWWService                 WWW;
        private string                        mURL;
        private bool                          mComplete       = false;
        private float                         mTimeRemaining;
        private byte[]                        mBytes;

        public SGAssetBundleDownloader( SGBaseAssetBundleManifest bundle, ISGWWWService www, string url )
        {
            mBundle = bundle;
            WWW = www;
            mURL = url;
        }

            public IEnumerator Download()
            {
                int attempt = 0;
                // An attempt starts only while the download is unfinished, not cancelled, no
                // exception is recorded and attempt is below Retries. For example, Retries 3
                // allows at most three sends.
                while( !mComplete && !mBundle.IsDone && !mBundle.HasBeenCancelled && attempt < Retries && mBundle.Exception == null )
                {
                    mBundle.OnDownloadStarted.Invoke();
                    mTimeRemaining = Timeout;
                    // The returned request is disposed at the end of each attempt, including after
                    // a timeout break.
                    using( WWW.Send( mURL, null, null, HandleDownloadComplete, HandleDownloadProgress, HandleDownloadException ) )
                    {
                        while( !mComplete && !mBundle.HasBeenCancelled && mBundle.Exception == null )
                        {
                            yield return null;
                            // On cancel, OnComplete receives null bytes. After one more frame the
                            // bundle is reset, which clears HasBeenCancelled.
                            if( mBundle.HasBeenCancelled )
                            {
                                if( OnComplete != null )
                                    OnComplete( mBundle, null );
                                yield return null;
                                mBundle.Reset();
                                yield break;
                            }
                            // Progress callbacks restore the timer to Timeout, so only a stall
                            // longer than Timeout counts. With Timeout 10 and progress every 2
                            // seconds, no timeout occurs.
                            mTimeRemaining -= Time.deltaTime;
                            if( mTimeRemaining < 0 )
                                break; // Transmission has timed out, retry...
                        }
                    }
                    attempt++;
                }

                // Reached after success, after retries run out or after an exception. mBytes stays
                // null unless a download completed.
                if( OnComplete != null )
                    OnComplete( mBundle, mBytes );
            }

        private void Log( string message )
        { if( Logger != null ) Logger.Log(message); }

        private void HandleDownloadComplete( byte[] bytes )
        {
            mBytes = bytes;
			mComplete = true;
            mBundle.OnDownloadComplete.Invoke();
        }

        private void HandleDownloadProgress( float progress )
        {
            mTimeRemaining = Timeout;
            mBundle.OnDownloadProgress.Invoke(progress);
        }

        /// <summary>
        /// Does not set mComplete, so the loops stop on an error only if the bundle's Exception
        /// becomes non-null.
        /// </summary>
        private void HandleDownloadException( Exception ex )
        {
            mBundle.OnException.Invoke(ex);
        }
    }
}
