using System.Security.Permissions;
using System.Security.Cryptography;

#if !(NET20 || NET35 || PORTABLE40 || PORTABLE || WINDOWS_PHONE_7 || SILVERLIGHT)
using System.Numerics;
#endif

namespace Newtonsoft.Json.Utilities
{
    public delegate object D1();
}
