namespace RENNOTIA.Foundation
{
    using System;
    using System.IO;

    /// <sumsary>
    /// Raised when an error occurs in the decompressor.
    /// </sumsary>
    /// <param name="src">The stream being decompressed.</param>
    /// <param name="dst">The stream owned by the memory manager that holds the decompressed data.</param>
    /// <param name="e">The exception or null for other error conditions.</param>
    public delegate void CompressionErrorDelegate(Stream src, Stream dst, Exception e);

    /// <sumsary>
    /// Raised when the decompressor completes decompressing a stream.
    /// </sumsary>
    /// <param name="src">The stream that was decompressed.</param>
    /// <param name="dst">The decompressed stream.</param>
    /// <param name="size">The total size of the decompressed stream.</param>
    public delegate void CompressionCompleteDelegate(Stream src, Stream dst, long size);

    /// <sumsary>
    /// Raised when the decompressor starts decompressing a stream.
    /// </sumsary>
    /// <param name="src">The stream that is being decompressed.</param>
    /// <param name="dst">The stream that will get the decompressed stream.</param>
    /// <param name="size">The total size of the compressed stream.</param>
    public delegate void CompressionStartedDelegate(Stream src, Stream dst, long size);

    /// <sumsary>
    /// Raised when the decompressor has decompressed part of a stream.
    /// </sumsary>
    /// <param name="src">The stream that is being decompressed.</param>
    /// <param name="dst">The stream that is holding the decompressed data.</param>
    /// <param name="progress">The percentage of the compressed stream that has been read from the compressed stream.</param>
    public delegate void CompressionProgressDelegate(Stream src, Stream dst, float progress);
}
