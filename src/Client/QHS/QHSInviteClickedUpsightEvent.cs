/*
 * Invite click event with no inputs: three constant fields (UserExperience, Lobby, Loggedin) and
 * an empty base JSON object as extra data.
 */
namespace RENNOTIA.Client.QHS
{
	using System.Collections.Generic;

	public class QHSInviteClickedUpsightEvent : QHSUpSightEvent<QHSUpSightEventJsonData>
	{
		public override string mEventName
		{
			get
			{
				return "ClickInvite";
			}
		}

		public QHSInviteClickedUpsightEvent()
		{
		}

		protected override QHSUpSightEventJsonData CreateExtraDataClass()
		{
			return new QHSUpSightEventJsonData();
		}

		protected override void FillDictionary(Dictionary<string, string> dictionary)
		{
			dictionary.Add("st1", "UserExperience");
			dictionary.Add("st2", "Lobby");
			dictionary.Add("st3", "Loggedin");
		}
	}
}
