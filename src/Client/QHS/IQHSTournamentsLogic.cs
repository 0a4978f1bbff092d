/*
 * Declares the tournament logic contract: current status, whether the user is in a tournament, a
 * handler for received tournament info, initialization, bonus claiming and reset.
 */
namespace RENNOTIA.Client.QHS
{
    public interface IQHSTournamentsLogic
    {
        QHSTournamentsLogic.TournmamentStatus CurrentState { get; set; }
        bool                                  IsUserInTournament { get; }

#region Network Event Handlers
        void OnTournamentInfoReceived(QHSTournamentInfoFeatureData data);
#endregion

        void Initialize(ISGClient provider);
        QHSTournamentInfoFeatureData TournamentInfoFeatureData { get; }
        void ClaimTournamentBonus();
        void ResetTournament();
    }
}
