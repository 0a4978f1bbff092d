using System.Collections;
using System.Collections.Generic;

namespace Newtonsoft.Json.Utilities
{
	/// <summary>
	/// Represents a collection that is a wrapper around another object.
	/// </summary>
	internal interface IWrappedList : IList
	{
		/// <summary>
		/// Gets the underlying list.
		/// </summary>
		/// <value>The underlying list.</value>
		object UnderlyingList { get; }
	}
}
