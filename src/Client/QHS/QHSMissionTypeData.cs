/*
 * Groups the current and previous mission of one type with a first-mission-ever flag, all set only
 * by the deserializer.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
	public class QHSMissionTypeData
	{
		public QHSMissionTypeData ()
		{
		}

		[JsonProperty("current_mission")]
		public QHSMissionData CurrentMission { get; private set; }

		[JsonProperty("previous_mission")]
		public QHSMissionData PreviousMission { get; private set; }

		[JsonProperty ("first_mission_ever")]
		public bool isFirstMission { get; private set; }
	}
}
