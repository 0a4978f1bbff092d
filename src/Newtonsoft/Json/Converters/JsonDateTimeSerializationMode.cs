using System;

namespace Newtonsoft.Json.Converters
{
	/// <summary>
	/// Specifies the date format when serializing <see cref="T:System.DateTime"/> and <see cref="T:System.DateTimeOffset"/> objects.
	/// </summary>
	public enum JsonDateTimeSerializationMode
	{
		/// <summary>
		/// The date time is converted to local time before serializing into JSON.
		/// </summary>
		Local,

		/// <summary>
		/// The date time is converted to universal time before serializing into JSON.
		/// </summary>
		Utc,

		/// <summary>
		/// The date time is serialized without conversion.
		/// </summary>
		Unspecified,

		/// <summary>
		/// The date time is converted to the universal time when it is in UTC or local time when it is in local time or unspecified before serializing into JSON.
		/// </summary>
		RoundtripKind
	}
}
