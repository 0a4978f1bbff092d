/*
 * Invite screen leave event. The invite count and the all-selected flag go only into the JSON
 * extra data, while the fields are three constants.
 */
namespace RENNOTIA.Client.QHS
{
	using System.Collections.Generic;

	public class QHSInviteLeaveUpsightEvent : QHSUpSightEvent<QHSInviteFriendsLeaveJsonData>
	{
		int invited;
		bool isAll;
	
		public override string mEventName
		{
			get
			{
				return "LeaveInvite";
			}
		}

		public QHSInviteLeaveUpsightEvent(int invited, bool isAll)
		{
			this.invited = invited;
			this.isAll = isAll;
		}

		protected override QHSInviteFriendsLeaveJsonData CreateExtraDataClass()
		{
			return new QHSInviteFriendsLeaveJsonData(invited, isAll);
		}

		protected override void FillDictionary(Dictionary<string, string> dictionary)
		{
			dictionary.Add("st1", "UserExperience");
			dictionary.Add("st2", "InviteFriends");
			// st3 is always NewUI, unlike the impression event, which can report Native.
			dictionary.Add("st3", "NewUI");
		}
	}
}
