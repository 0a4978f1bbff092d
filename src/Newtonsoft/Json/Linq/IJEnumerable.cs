using System.Collections;
using System.Collections.Generic;

namespace Newtonsoft.Json.Linq
{
	/// <summary>
	/// Represents a collection of <see cref="T:Newtonsoft.Json.Linq.JToken"/> objects.
	/// </summary>
	public interface IJEnumerable<T> : IEnumerable<T>, IEnumerable where T : JToken
	{
		/// <summary>
		/// Gets the <see cref="T:Newtonsoft.Json.Linq.IJEnumerable`1"/> with the specified key.
		/// </summary>
		/// <value></value>
		IJEnumerable<JToken> this[object key]
		{
			// Indexing by key always yields IJEnumerable<JToken>, whatever T is, so the element
			// type T is lost.
			get;
		}
	}
}
