/*
 * Internal delegate that invokes a call on a target with variable arguments and returns TResult.
 */
using Newtonsoft.Json.Serialization;

namespace Newtonsoft.Json.Utilities
{
	internal delegate TResult MethodCall<T, TResult>(T target, params object[] args);
}
