using System;
using System.Runtime.Serialization;

namespace Newtonsoft.Json
{
	/// <summary>
	/// Specifies reference handling options for the <see cref="T:Newtonsoft.Json.JsonSerializer"/>. 
	/// Note that references cannot be preserved when a value is set via a non-default constructor such as types that implement <see cref="T:System.Runtime.Serialization.ISerializable"/>.
	/// </summary>
	[Flags]
	public enum PreserveReferencesHandling
	{
		/// <summary>
		/// Do not preserve references when serializing types.
		/// </summary>
		None = 0,

		/// <summary>
		/// Preserve references when serializing into JSON objects.
		/// </summary>
		Objects = 1,

		/// <summary>
		/// Preserve references when serializing into JSON arrays.
		/// </summary>
		Arrays = 2,

		/// <summary>
		/// Preserve references when serializing.
		/// </summary>
		All = Arrays | Objects
	}
}
