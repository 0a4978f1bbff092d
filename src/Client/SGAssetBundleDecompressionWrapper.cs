/*
 * Pairs a bundle manifest with its compressed source, either a byte array or a stream, and exposes
 * the bundle's own request state and events through ISGAsyncRequest. Progress, errors, completion
 * and cancellation all read or write the wrapped bundle, so the wrapper keeps no request state of
 * its own. Which of Bytes or srcStream is set depends on the constructor used, and the other stays
 * null.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
    public class SGAssetBundleDecompressionWrapper : ISGAsyncRequest
    {
        public SGBaseAssetBundleManifest       Bundle          { get; private set; }
        public byte[]                          Bytes           { get; private set; }
        public Stream                          srcStream       { get; private set; }

        public float                           Progress        { get { return Bundle.Progress; }}
        public System.Exception                Exception       { get { return Bundle.Exception; }}
        public bool                            IsDone          { get { return Bundle.IsDone; }}
        public bool                            HasBeenCancelled{ get { return Bundle.HasBeenCancelled; }}
        /// <summary>
        /// Setting Weight writes through to the bundle.
        /// </summary>
        public int                             Weight          { get { return Bundle.Weight; } set { Bundle.Weight = value; }}
        public float                           WeightScale     { get { return Bundle.WeightScale; }}

        public UnityEvent                      OnStarted       { get { return Bundle.OnStarted; }}
        public UnityEvent<float>               OnProgress      { get { return Bundle.OnProgress; }}
        public UnityEvent                      OnComplete      { get { return Bundle.OnComplete; }}
        public UnityEvent<System.Exception>    OnException     { get { return Bundle.OnException; }}

        public SGAssetBundleDecompressionWrapper( SGBaseAssetBundleManifest bundle, byte[] bytes )
        {
            Bundle = bundle;
            Bytes = bytes;
        }

        public SGAssetBundleDecompressionWrapper( SGBaseAssetBundleManifest bundle, Stream src )
        {
            Bundle = bundle;
            srcStream = src;
        }

        /// <summary>
        /// Reset and Cancel act on the shared bundle, so every other holder of the same bundle sees
        /// the change.
        /// </summary>
        public void Reset()
        { Bundle.Reset(); }

        public virtual void Cancel()
        { Bundle.Cancel(); }
    }
}
