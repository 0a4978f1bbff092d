using Newtonsoft.Json.Utilities;
using Newtonsoft.Json.Serialization;

#if !(NET20 || NET35 || PORTABLE40 || PORTABLE || WINDOWS_PHONE_7 || SILVERLIGHT)
using System.Linq.Expressions;
#endif

namespace Newtonsoft.Json.Serialization
{
	/// <summary>
	/// Represents a method that constructs an object.
	/// </summary>
	/// <typeparam name="T">The object type to create.</typeparam>
	public delegate object ObjectConstructor<T>(params object[] args);
}
