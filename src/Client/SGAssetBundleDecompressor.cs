/*
 * Decompresses a bundle's compressed data into a file at the output path, reading from a source
 * stream when one is given and otherwise from the byte array. The compression service receives
 * four callbacks, which forward to the bundle's decompression events and set mComplete on
 * completion or error. The Decompress coroutine polls that flag once per frame and cancels the
 * service when the bundle is flagged cancelled. OnComplete fires after the output file is closed.
 * DecompressSync reads the stream on the calling thread.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;

namespace RENNOTIA.Client
{
    public class SGAssetBundleDecompressor
    {
        /// <summary>
        /// Receives the bundle and the source stream, which is null when the byte array was the
        /// input.
        /// </summary>
        public delegate void CompleteHandler( SGBaseAssetBundleManifest bundle, Stream srcStream );
        public ISGLoggingService               Logger          { get; set; }
        public CompleteHandler                 OnComplete      { get; set; }

        private SGBaseAssetBundleManifest     mBundle;
        private ISGCompressionService         mCompression;
        private byte[]                        mBytes;
        private Stream                        mSrcStream;
        private string                        mOutputPath;
        /// <summary>
        /// Set by the complete or error callback or by cancellation. Nothing sets it back to false,
        /// so a second Decompress call on the same instance would not wait.
        /// </summary>
        private bool                          mComplete       = false;

        /// <summary>
        /// bytes defaults to null and is read only when srcStream is null.
        /// </summary>
        public SGAssetBundleDecompressor( SGBaseAssetBundleManifest bundle, ISGCompressionService compression, Stream srcStream, string outputPath, byte[] bytes=null )
        {
            mBundle = bundle;
            mCompression = compression;
            mSrcStream = srcStream;
            mBytes = bytes;
            mOutputPath = outputPath;
        }

            public IEnumerator Decompress()
            {
                // The stream branch is taken whenever a stream is given, even if bytes were also
                // passed.
                if( mSrcStream != null )
                {
                    // File.Create truncates an existing file, so no old longer content
                    // past the new length stays on disk.
                    using( var outputFile = File.Create( mOutputPath ) )
                    {
                        // Completion is detected only through the callbacks setting mComplete,
                        // which the loop below polls.
                        mCompression.Decompress(
                            mSrcStream,
                            outputFile, 
                            new ISGCompressionStartedDelegate( HandleDecompressionStarted ), 
                            new ISGCompressionProgressDelegate( HandleDecompressionProgress ),
                            new ISGCompressionCompleteDelegate( HandleDecompressionComplete ),
                            new ISGCompressionErrorDelegate( HandleDecompressionError ),
                            ThreadPriority.Normal
                            );
                        while( !mComplete )
                        {
                            // Cancellation is checked every frame. After Cancel the loop ends at
                            // once, without waiting for a callback.
                            if( mBundle.HasBeenCancelled )
                            {
                                mCompression.Cancel( mSrcStream );
                                mComplete = true;
                            }
                            // Yielding inside the using block keeps the output file open across
                            // frames until the loop ends.
                            yield return null;
                        }
                    }

                    // Raised after the using block, so the output file is already closed when
                    // listeners run. It is raised after a cancel too.
                    if( OnComplete != null )
                        OnComplete( mBundle, mSrcStream );
                }
                else
                {
                    // The MemoryStream is disposed together with the output file. This is why
                    // OnComplete receives null here instead of a stream.
                    using( var inputStream = new MemoryStream( mBytes ) )
                    using( var outputFile = File.Create( mOutputPath ) )
                    {
                        mCompression.Decompress(
                            inputStream,
                            outputFile,
                            new ISGCompressionStartedDelegate( HandleDecompressionStarted ),
                            new ISGCompressionProgressDelegate( HandleDecompressionProgress ),
                            new ISGCompressionCompleteDelegate( HandleDecompressionComplete ),
                            new ISGCompressionErrorDelegate( HandleDecompressionError ),
                            ThreadPriority.Normal
                            );
                        while( !mComplete )
                        {
                            if( mBundle.HasBeenCancelled )
                            {
                                mCompression.Cancel( inputStream );
                                mComplete = true;
                            }
                            yield return null;
                        }
                    }

                    if( OnComplete != null )
                        OnComplete( mBundle, null );
                }
            }

            /// <summary>
            /// Always reads from mSrcStream. The cast requires the service to be
            /// SGLZ4CompressionService, or it throws InvalidCastException. The loop below spins
            /// without yielding until a callback or a cancellation sets mComplete.
            /// </summary>
            public void DecompressSync()
            {
                using( var outputFile = File.Create( mOutputPath ) )
                {
                    ((SGLZ4CompressionService)mCompression).DecompressSync(
                                mSrcStream,
                                outputFile,
                                new ISGCompressionStartedDelegate( HandleDecompressionStarted ),
                                new ISGCompressionProgressDelegate( HandleDecompressionProgress ),
                                new ISGCompressionCompleteDelegate( HandleDecompressionComplete ),
                                new ISGCompressionErrorDelegate( HandleDecompressionError )
                                );
                        while( !mComplete )
                        {
                            if( mBundle.HasBeenCancelled )
                            {
                                mCompression.Cancel( mSrcStream );
                                mComplete = true;
                            }
                        }
                }
            }

        private void Log( string message )
        { if( Logger != null ) Logger.Log(message); }

        private void HandleDecompressionStarted( Stream src, Stream dst, long size )
        {
            mBundle.OnDecompressionStarted.Invoke();
        }

        private void HandleDecompressionProgress( Stream src, Stream dst, float progress )
        {
            mBundle.OnDecompressionProgress.Invoke(progress);
        }

        /// <summary>
        /// Both completion and error end the wait.
        /// </summary>
        private void HandleDecompressionComplete( Stream src, Stream dst, long size )
        {
            mBundle.OnDecompressionComplete.Invoke();
            mComplete = true;
        }

        /// <summary>
        /// An error forwards the exception to the bundle's OnException and does not raise
        /// OnDecompressionComplete.
        /// </summary>
        private void HandleDecompressionError( Stream src, Stream dst, Exception e )
        {
            mBundle.OnException.Invoke(e);
            mComplete = true;
        }
    }
}
