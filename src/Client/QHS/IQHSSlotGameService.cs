/*
 * Slot catalogue and session contract built on ISGSlotGameService. It exposes slot models keyed by
 * int id, server and open slot counts, the slot being played, tournaments, and jackpot, promo and
 * featured-slot feature data, with per-game checks of jackpot and promo state. StartSlot is an
 * IEnumerator taking a slot id and a preview flag that defaults to false.
 */
using RENNOTIA.Client;
using System;
using System.Collections;
using System.Collections.Generic;

using slotAnalytics = RENNOTIA.Client.QHS.Analytics;

namespace RENNOTIA.Client.QHS
{
	public interface IQHSSlotGameService : IDisposable, ISGLogging, ISGMonoBehaviourService, ISGSlotGameService
	{
        bool IsSlotSupported(int slotId);
        bool IsPromoSlotValid();
        bool IsFeatureSlotValid();

        bool isSlotStartClicked
        {
            get;
        }

        IQHSSlotGameServiceSlotModel CurrentPlayingSlotModel
        {
            get;
        }

        IDictionary<int, IQHSSlotGameServiceSlotModel> Slots
        {
            get;
        }

        int TotalServerSlotsCount
		{
			get;
		}

		int CurrentAmountOfOpenSlots
		{
			get;
		}

		IQHSTournamentsLogic Tournaments
		{
			get;
		}

		/// <summary>
		/// Keyed by int, with a list of jackpot feature entries for each key.
		/// </summary>
		Dictionary<int, List<QHSJackpotSlotFeatureData>> JackpotsFeatureData
		{
			get;
		}

		QHSPromoSlotFeatureData PromoSlotFeatureData
		{
			get;
		}

		QHSFeatureSlotsListFeatureData FeatureSlotsListFeatureData
		{
			get;
		}

		int GetCurrentSlotId();
        long[] GetBetAmounts();
        int GetServerLineAmounts();
        
        IEnumerator StartSlot(int slotId, bool isPreview = false);

		bool IsJackpotExpired(int gameId);
		bool IsJackpotActiveForGame(int gameId);
		bool IsPromoActiveForGame(int gameId);
		bool IsJackpotActiveForCurrentSlot();

		bool DidMaxBetUpdateAtLastLevelup();
	}
}
