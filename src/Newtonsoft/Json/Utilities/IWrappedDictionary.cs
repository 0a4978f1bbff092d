using System.Collections;
using Newtonsoft.Json.Serialization;
using System.Collections.Generic;

namespace Newtonsoft.Json.Utilities
{
	/// <summary>
	/// Represents a dictionary that is a wrapper around another dictionary.
	/// </summary>
	internal interface IWrappedDictionary : IDictionary
	{
		/// <summary>
		/// Gets the underlying dictionary.
		/// </summary>
		/// <value>The underlying dictionary.</value>
		object UnderlyingDictionary { get; }
	}
}
