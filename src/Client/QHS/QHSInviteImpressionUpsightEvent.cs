/*
 * Invite screen impression event whose only variable is whether the native invite UI was shown;
 * the JSON extra data is built without arguments.
 */
namespace RENNOTIA.Client.QHS
{
	using System.Collections.Generic;

	public class QHSInviteImpressionUpsightEvent : QHSUpSightEvent<QHSInviteFriendsImperssionJsonData>
	{
		bool isNative;

		public override string mEventName
		{
			get
			{
				return "InviteImpression";
			}
		}

		public QHSInviteImpressionUpsightEvent(bool isNative)
		{
			this.isNative = isNative;
		}

		protected override QHSInviteFriendsImperssionJsonData CreateExtraDataClass()
		{
			return new QHSInviteFriendsImperssionJsonData();
		}

		protected override void FillDictionary(Dictionary<string, string> dictionary)
		{
			dictionary.Add("st1", "UserExperience");
			dictionary.Add("st2", "InviteFriends");
			// true gives "Native" and false gives "NewUI".
			dictionary.Add("st3", isNative ? "Native" : "NewUI");
		}
	}
}
