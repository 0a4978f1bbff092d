/*
 * A parameterless factory delegate that returns a T; with no modifier it is internal.
 */
using Newtonsoft.Json.Serialization;

namespace Newtonsoft.Json.Utilities
{
	delegate T Creator<T>();
}
