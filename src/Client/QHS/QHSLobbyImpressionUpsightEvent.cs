/*
 * Lobby impression event wrapping another analytics event object. That object is passed whole to
 * the JSON extra data, and its load context becomes st3 next to the player's new-or-existing
 * status.
 */
namespace RENNOTIA.Client.QHS
{
	using System.Collections.Generic;
	
	
	public class QHSLobbyImpressionUpsightEvent : QHSUpSightEvent<QHSLobbyImpressionUpSightEventJsonData>
	{
        private QHSAnalyticsLobbyImperssionEvent LobbyLoadedEvent;

        public override string mEventName
		{
			get
			{
				return "LobbyImpression";
			}
		}

        public QHSLobbyImpressionUpsightEvent(QHSAnalyticsLobbyImperssionEvent lobbyLoadedEvent)
		{
            LobbyLoadedEvent = lobbyLoadedEvent;
        }

        protected override QHSLobbyImpressionUpSightEventJsonData CreateExtraDataClass()
        {
            return new QHSLobbyImpressionUpSightEventJsonData(LobbyLoadedEvent);
        }

        protected override void FillDictionary(Dictionary<string, string> dictionary) {
			dictionary.Add("st1", "UserExperience");
            dictionary.Add("st2", PlayerInfoData.IsNew ? "NewPlayer" : "ExistingPlayer");
            // Throws NullReferenceException if this event was constructed with a null lobby event.
            dictionary.Add("st3", LobbyLoadedEvent.LoadContext.ToString());
        }
    }
}
