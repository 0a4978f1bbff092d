/*
 * Downloads one asset bundle over a socket into a caller-supplied stream. It retries up to Retries
 * times and gives up on an attempt after Timeout seconds with no progress. Download is a coroutine
 * that starts each transfer through the WWW service and polls once per frame, while the completion
 * and progress callbacks set mComplete and restart the timer. OnComplete receives the bundle with
 * the stream, or with null when the bundle is cancelled.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;

namespace RENNOTIA.Client {
  public class SGAssetBundleSocketDownloader
  {
    public delegate void CompleteHandler(SGBaseAssetBundleManifest bundle, Stream resultStream);

    private SGBaseAssetBundleManifest mBundle;
    private ISGWWWService WWW;
    private string mURL;
    private bool mComplete;
    private float mTimeRemaining;
    private Stream mStream;

    public SGAssetBundleSocketDownloader(SGBaseAssetBundleManifest bundle, ISGWWWService www, string url, Stream destStream){
      mBundle = bundle;
      WWW = www;
      mURL = url;
      mStream = destStream;
    }

    public int Retries { get; set; }

    public float Timeout { get; set; }

    public ISGLoggingService Logger { get; set; }

    public CompleteHandler OnComplete { get; set; }

    public IEnumerator Download() {
      for(int attempt = 0; attempt < Retries && !mComplete && !mBundle.IsDone && !mBundle.HasBeenCancelled && mBundle.Exception == null; ++attempt) {
        mBundle.OnDownloadStarted.Invoke();

        mTimeRemaining = Timeout;
        // A later attempt starts from an empty stream so bytes from a timed-out transfer are not
        // kept.
        if(attempt > 0) mStream.SetLength(0);
        IDisposable transfer = WWW.SendSocket(mStream, mURL, null, null, HandleDownloadComplete, HandleDownloadProgress, HandleDownloadException);

        while(!mComplete && !mBundle.HasBeenCancelled && mBundle.Exception == null) {
          yield return null;

          if(mBundle.HasBeenCancelled) {
            if(OnComplete != null) OnComplete(mBundle, null);
            yield return null;

            mBundle.Reset();
            yield break;
          }

          mTimeRemaining -= Time.deltaTime;
          // E.g. with Timeout 10 and no progress callback for 10 seconds, the transfer is disposed
          // and the outer loop tries again.
          if(mTimeRemaining < 0) { transfer.Dispose(); break; }
        }
      }

      if(OnComplete != null) OnComplete(mBundle, mStream);
    }

    private void Log(string message) { if(Logger != null) Logger.Log(message); }


    private void HandleDownloadComplete(Stream stream) {
		mComplete = true;
		mBundle.OnDownloadComplete.Invoke();
    }

    private bool HandleDownloadProgress(float progress) {
		mTimeRemaining = Timeout;
		mBundle.OnDownloadProgress.Invoke(progress);
		return !mBundle.HasBeenCancelled;
    }

    private void HandleDownloadException(Exception ex) {
		mBundle.OnException.Invoke(ex);
    }
  }
}
