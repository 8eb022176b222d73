/*
 * Jackpot progression that keeps current and previous info and refreshes either asynchronously or
 * from a given model. It holds pending point and level-up rewards, each with a getter and a
 * matching clear method, and ProgressUpdated signals changes.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Jackpot.API.Dto;

namespace BRITEVEX.Jackpot.Model {
    public interface IJackpotProgressionService {
        JackpotProgressionInfoModel CurrentJakpotProgressionInfo { get; }
        JackpotProgressionInfoModel PreviousJakpotProgressionInfo { get; }
        Task UpdateJackpotProgression();
        void UpdateJackpotProgression(JackpotProgressionInfoModel model);
        double GetPointsReward();
        void ClearPointsReward();
        JackpotLevelUpRewardModel GetJackpotLevelUpReward();
        void ClearJackpotLevelUpReward();
        bool HasReward { get; }
        event Action ProgressUpdated;
    }
}
