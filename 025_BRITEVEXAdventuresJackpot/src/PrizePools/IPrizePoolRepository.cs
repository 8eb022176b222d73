/*
 * Describes the store for the current communal jackpot: its model, pool values, winners and an
 * expiry event. It also holds a restoring flag that the play command sets on failure and the
 * restoring command reads and clears.
 */
using System;
using BRITEVEX.AdventuresJackpot.Model;
using BRITEVEX.CommunalJackpot.API.Model;

namespace BRITEVEX.AdventuresJackpot.PrizePools
{
    public interface IPrizePoolRepository
    {
        CommunalJackpotModel JackpotModel { get;}
        event Action PrizePoolDataExpired;
        double GetCurrentJackpotValue(int jackpotIndex);
        void SetJackpotInfoModel(CommunalJackpotInfoModel model);
        void ActivateJackpotInstance(string instanceId);
        AdventuresJackpotWinnerModel GetJackpotWinner(int index);
        void UpdateSinglePoolValue(CommunalJackpotPrizePoolModel poolModel);
        bool IsRestoringNeeded { get; }
        void ResetRestoring();
        void SetRestoringNeeded();
    }
}
