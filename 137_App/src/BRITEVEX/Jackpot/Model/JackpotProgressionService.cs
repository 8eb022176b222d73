// Written from the program's callers (the super jackpot panel, the level-up command): the player's jackpot progression as the
// jackpot service last gave it, and the previous one. A new progression on the same level gives the points gained as the
// points reward; one on a higher level gives a level-up reward: the coins of the level left (the previous progression's level
// reward), the next level's reward, from and to which level. Each reward is given until cleared.
using System;
using System.Threading.Tasks;
using BRITEVEX.Jackpot.API.Api;
using BRITEVEX.Jackpot.API.Dto;

namespace BRITEVEX.Jackpot.Model
{
    public class JackpotProgressionService : IJackpotProgressionService
    {
        private readonly JackpotsApi _api;
        private double _pointsReward;
        private JackpotLevelUpRewardModel _levelUpReward;

        public JackpotProgressionService(JackpotsApi api)
        {
            _api = api;
        }

        public JackpotProgressionInfoModel CurrentJakpotProgressionInfo { get; private set; } = JackpotProgressionInfoModel.Empty;

        public JackpotProgressionInfoModel PreviousJakpotProgressionInfo { get; private set; } = JackpotProgressionInfoModel.Empty;

        public bool HasReward => _levelUpReward != null;

        public event Action ProgressUpdated;

        /// <summary>Asks the jackpot service for the player's progression.</summary>
        public async Task UpdateJackpotProgression()
        {
            var data = await _api.GetJackpots();
            if (data?.progression != null)
                UpdateJackpotProgression(data.progression);
        }

        public void UpdateJackpotProgression(JackpotProgressionInfoModel model)
        {
            var previous = CurrentJakpotProgressionInfo;
            PreviousJakpotProgressionInfo = previous;
            CurrentJakpotProgressionInfo = model;
            if (previous != JackpotProgressionInfoModel.Empty)
            {
                if (model.Level > previous.Level)
                    _levelUpReward = new JackpotLevelUpRewardModel
                    {
                        FromLevel = previous.Level,
                        ToLevel = model.Level,
                        TotalReward = previous.LevelReward,
                        LastLevelReward = previous.LevelReward,
                        NextReward = model.LevelReward
                    };
                else if (model.Level == previous.Level && model.Progress > previous.Progress)
                    _pointsReward += model.Progress - previous.Progress;
            }
            ProgressUpdated?.Invoke();
        }

        public double GetPointsReward() => _pointsReward;

        public void ClearPointsReward() => _pointsReward = 0;

        public JackpotLevelUpRewardModel GetJackpotLevelUpReward() => _levelUpReward;

        public void ClearJackpotLevelUpReward() => _levelUpReward = null;
    }
}
