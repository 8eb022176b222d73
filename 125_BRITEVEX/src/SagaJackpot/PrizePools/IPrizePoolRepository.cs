/*
 * Holds the data for the communal jackpot prize pool: the jackpot model, the ids of active
 * mini-games, the highest available index, and lookups of the current value and winner by index.
 * It takes full info models, updates to a single pool and an instance id to activate, and raises
 * an event when the data expires. It keeps a restoring-needed flag that is set and reset by
 * explicit calls.
 */
using System;
using BRITEVEX.CommunalJackpot.API.Model;

namespace BRITEVEX.SagaJackpot.PrizePools
{
    public interface IPrizePoolRepository
    {
        CommunalJackpotModel JackpotModel { get; }

        string[] ActiveMiniGames { get; }

        int MaxAvailableJackpotIndex { get; }

        event Action PrizePoolDataExpired;

        double GetCurrentJackpotValue(int jackpotIndex);

        /// <summary>
        /// isDataFromMessaging is false when left out, so callers must pass true to mark data that
        /// came from messaging.
        /// </summary>
        void SetJackpotInfoModel(CommunalJackpotInfoModel model, bool isDataFromMessaging = false);

        void ActivateJackpotInstance(string instanceId);

        Model.SagaJackpotWinnerModel GetJackpotWinner(int index);

        void UpdateSinglePoolValue(CommunalJackpotPrizePoolModel poolModel);

        bool IsRestoringNeeded { get; }

        void ResetRestoring();

        void SetRestoringNeeded();
    }
}
