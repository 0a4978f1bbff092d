namespace RENNOTIA.Foundation
{
    /// <summary>
    /// Defines the constant used to initializer the MD5 service.
    /// </summary>
    public enum MD5InitializerConstant : uint
    {

        /// <summary>
        /// Initializer constant A.
        /// </summary>
        A = 0x67452301,

        /// <summary>
        /// Initializer constant B.
        /// </summary>
        B = 0xefcdab89,

        /// <summary>
        /// Initializer constant C.
        /// </summary>
        C = 0x98badcfe,

        /// <summary>
        /// Initializer constant D.
        /// </summary>
        D = 0x10325476
    }
}
