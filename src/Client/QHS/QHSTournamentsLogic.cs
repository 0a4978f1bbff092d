/*
 * Tracks the player's tournament from server feature-data pushes. Each update is classified into a
 * status, the data and state are stored, and a TournamentInfoUpdateEvent carrying both is
 * broadcast. The finished tournament's data is saved so the pending phase can keep showing it with
 * the next start time. A prize collect request is guarded so it goes out at most once, until a
 * failure reopens it. Initialize must run first, since it sets the client and registers the
 * handler.
 */
using System;
using RENNOTIA.Client.QHS;
using Newtonsoft.Json.Utilities;

namespace RENNOTIA.Client.QHS
{
    public class QHSTournamentsLogic : IQHSTournamentsLogic
    {
        public enum TournmamentStatus
        {
            None = 0,
            Pending = 1,
            InProgress = 2,
            CalculatingResults = 3,
            Win = 4,
        }

        private const string LOG_TAG = "Tournament - ";
        private IQHSClient Client;
        private QHSTournamentInfoFeatureData PreviousTournamentInfoFeatureData;
        /// <summary>
        /// Set when a collect request is sent; cleared when a new tournament is in progress or when
        /// the request fails.
        /// </summary>
        private bool IsAlreadyClaimed = false;

        #region Properties
        public QHSTournamentInfoFeatureData TournamentInfoFeatureData { get; private set; }
        public TournmamentStatus CurrentState { get; set; }
        public bool IsUserInTournament { get; private set; }

        #endregion

        #region Public methods

        public void Initialize(ISGClient provider)
        {
            Client = provider as QHSClient;
            Client.Add<QHSTournamentInfoFeatureData>(OnTournamentInfoReceived , int.MaxValue);
        }

        public void OnTournamentInfoReceived(QHSTournamentInfoFeatureData data)
        {
            Client.Logger.Log($"{LOG_TAG} Got tournamet info update for player {Client.Account.PlayerId} ({UnityEngine.Time.time})");
            // Every update marks the player as in a tournament; only the calculating-results
            // branch clears it again.
            IsUserInTournament = true;
            TournamentInfoFeatureData = data;
            
            // Results are final once the tournament is completed, no time remains and a payout is
            // present; checking for Win keeps repeated pushes from re-running this branch.
            if (CurrentState != TournmamentStatus.Win && TournamentInfoFeatureData.Completed && TournamentInfoFeatureData.SecondsRemaining <= 0 && TournamentInfoFeatureData.Payout != null)
            {
                
                PreviousTournamentInfoFeatureData = TournamentInfoFeatureData;
                CurrentState = TournmamentStatus.Win;
                CheckIsWinner();

                // Looks up the local player among the leaders; the collect request is sent only
                // when the player is not found there.
                var index = Array.FindIndex(TournamentInfoFeatureData.Leaders, (QHSTournamentPlayerData playerData) => playerData.PlayerId == Client.Account.PlayerInfo.ID);
                if (index < 0)
                {
                    ClaimTournamentBonus();
                }

            }
            else if (!TournamentInfoFeatureData.Completed && TournamentInfoFeatureData.SecondsRemaining == 0)
            {
                IsUserInTournament = false;
                PreviousTournamentInfoFeatureData = TournamentInfoFeatureData;
                CurrentState = TournmamentStatus.CalculatingResults;
            }
            else if(!TournamentInfoFeatureData.Completed && TournamentInfoFeatureData.SecondsRemaining > 0)
            {
                // Converts relative seconds into a local end time; for example, 120 seconds left
                // at 10:00:00 gives 10:02:00.
                TournamentInfoFeatureData.TournamentEndTime = DateTime.Now.AddSeconds((double)TournamentInfoFeatureData.SecondsRemaining);
                IsAlreadyClaimed = false;
                PreviousTournamentInfoFeatureData = null;
                CurrentState = TournmamentStatus.InProgress;
            }
            else if (data.NextStarts > 0)
            {
                // Between tournaments, the end time field holds when the next one starts. If a
                // finished tournament was saved, its data is shown instead, with the new start
                // values copied in.
                TournamentInfoFeatureData.TournamentEndTime = DateTime.Now.AddSeconds((double)TournamentInfoFeatureData.NextStarts);

                if (PreviousTournamentInfoFeatureData != null) 
                {
                    PreviousTournamentInfoFeatureData.NextStarts = TournamentInfoFeatureData.NextStarts;
                    PreviousTournamentInfoFeatureData.TournamentEndTime = TournamentInfoFeatureData.TournamentEndTime;
                    TournamentInfoFeatureData = PreviousTournamentInfoFeatureData;
                }

                CurrentState = TournmamentStatus.Pending;
            }
            
            Client.Broadcast(new TournamentInfoUpdateEvent(TournamentInfoFeatureData, CurrentState));
        }

        
        /// <summary>
        /// Clears IsWinner and sends the collect request; the error callback restores IsWinner and
        /// clears the guard so a later call can retry.
        /// </summary>
        public void ClaimTournamentBonus()
        {
            if (!IsAlreadyClaimed)
            {
                IsAlreadyClaimed = true;
                TournamentInfoFeatureData.IsWinner = false;
                Client.Logger.Log($"{LOG_TAG} claim tournamet prize for player {Client.Account.Id}");
                Client.ServerService.Send<QHSServerResponse>(new QHSTournamentCollectRequest(Client.Account.PlayerId), null, a => { }, a => {
                        IsAlreadyClaimed = false;
                        TournamentInfoFeatureData.IsWinner = true;
                        Client.Logger.Log($"{LOG_TAG}Tournament client server request was not successful restart fetch ");

                }, null);
            }
        }
        public void CheckIsWinner()
        {
            // IsWinner ends true only when a leader's ID matches the player's; with an empty
            // Leaders array the loop never runs and IsWinner keeps its previous value.
            for (int i = 0; i < TournamentInfoFeatureData.Leaders.Length; i++)
            {
                if (TournamentInfoFeatureData.Leaders[i].PlayerId == Client.Account.PlayerInfo.ID)
                {
                    TournamentInfoFeatureData.IsWinner = true;
                    return;
                }

                TournamentInfoFeatureData.IsWinner = false;
            }
        }

        /// <summary>
        /// Only the data is cleared; CurrentState and the claim guard keep their values.
        /// </summary>
        public void ResetTournament()
        {
            TournamentInfoFeatureData = null;
            PreviousTournamentInfoFeatureData = null;
        }
        #endregion

    }

    public class TournamentInfoUpdateEvent
    {
        public QHSTournamentInfoFeatureData Data { get; private set; }
        public QHSTournamentsLogic.TournmamentStatus Status;

        public TournamentInfoUpdateEvent(QHSTournamentInfoFeatureData data , QHSTournamentsLogic.TournmamentStatus status)
        {
			Data = data;
	        Status = status;
        }
    }

}
