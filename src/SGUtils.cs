using System;
using System.Reflection;

namespace RENNOTIA
{
	/// <summary>
	/// Process-wide helpers: type lookup by name, Unix time and the shared records converter.
	/// </summary>
	public class SGUtils : SGSingleton<SGUtils>
	{
		static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		SGRecordConverter m_recordsConverter;

		protected SGUtils()
		{
			m_recordsConverter = new SGRecordConverter();
		}

		/// <summary>
		/// The records shared by key-object reading. The serialization service sets its own
		/// converter here, so both use the same records.
		/// </summary>
		public SGRecordConverter RecordsConverter
		{
			get { return m_recordsConverter; }
			set { m_recordsConverter = value; }
		}

		/// <summary>
		/// Looks the full name up in every loaded assembly. Returns null when no type has it.
		/// </summary>
		public Type FindType(string fullName)
		{
			if (string.IsNullOrEmpty(fullName))
			{
				return null;
			}

			Type type = Type.GetType(fullName);
			if (type != null)
			{
				return type;
			}

			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				type = assembly.GetType(fullName);
				if (type != null)
				{
					return type;
				}
			}
			return null;
		}

		/// <summary>
		/// Seconds since the Unix epoch, now, plus the given offset in seconds.
		/// </summary>
		public double UnixTimeNow(double offsetSeconds = 0d)
		{
			return (DateTime.UtcNow - UnixEpoch).TotalSeconds + offsetSeconds;
		}

		/// <summary>
		/// The date of a Unix time in seconds: in UTC when zone is null, otherwise in that zone's
		/// local time.
		/// </summary>
		public DateTime GetUnixDateTime(double unixSeconds, TimeZone zone)
		{
			DateTime utc = UnixEpoch.AddSeconds(unixSeconds);
			return zone == null ? utc : zone.ToLocalTime(utc);
		}
	}
}
