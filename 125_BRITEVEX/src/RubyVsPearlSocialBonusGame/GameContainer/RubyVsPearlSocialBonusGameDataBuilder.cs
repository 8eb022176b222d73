namespace BRITEVEX.RubyVsPearlSocialBonusGame.GameContainer
{
    using System.Linq;
    using Data;
    using Data.Models;
    using MinigameCore.Contracts;
    using MinigameCore.Dto;
    using Newtonsoft.Json;
    using BRITEVEX.SocialBonus.Controller;
    using XLog;

    public class RubyVsPearlSocialBonusGameDataBuilder 
        : IMinigameDataBuilder<ISocialBonusData, ISocialBonusData, RubyVsPearlSocialBonusGameStartModel, RubyVsPearlSocialBonusGameClickModel>
    {
        private readonly Contracts.Session.IGameSession _gameSession;
        private readonly Logger _logger = LogManager.Default.GetLogger("RubyVsPearlSocialBonusGameDataBuilder");

        public RubyVsPearlSocialBonusGameDataBuilder(Contracts.Session.IGameSession gameSession)
        {
            _gameSession = gameSession;
        }

        /// <summary>
        /// Round ids start at 0, so round 0 means the round is being entered and any other value
        /// means it is being resumed.
        /// </summary>
        public RubyVsPearlSocialBonusGameStartModel BuildStartDto(ISocialBonusData response)
        {
            _logger.Log(LogLevel.Log, response.StepData.Data);
            var dto = JsonConvert.DeserializeObject<RubyVsPearlStepDto>(response.StepData.Data);
            return new RubyVsPearlSocialBonusGameStartModel(
                State: dto.roundId == 0 ? MiniGameStartState.Enter : MiniGameStartState.Continue,
                spinsLeft: dto.spinsAmount - (dto.roundId + 1),
                spinsAmount: dto.spinsAmount,
                iconIds: dto.reels,
                level: dto.level,
                attacksCount: dto.attacks,
                upgradesCount: dto.upgrades,
                isPearlTeamUser: _gameSession != null && CheckIsPearlTeam(dto.team));
        }

        public RubyVsPearlSocialBonusGameClickModel BuildClickDto(ISocialBonusData response, RubyVsPearlSocialBonusGameStartModel startDto)
        {
            _logger.Log(LogLevel.Log, response.StepData.Data);
            var dto = JsonConvert.DeserializeObject<RubyVsPearlStepDto>(response.StepData.Data);

            return new RubyVsPearlSocialBonusGameClickModel(
                State: dto.roundId == dto.spinsAmount -1 ? MiniGameClickState.Finished : MiniGameClickState.Continue,
                spinsLeft: dto.spinsAmount - (dto.roundId + 1),
                level: dto.level,
                extraSpins: dto.extraSpins,
                iconIds: dto.reels,
                attacksCount: dto.attacks,
                upgradesCount: dto.upgrades,
                ceaseFire: dto.ceaseFire,
                userId: dto.uid,
                isPearlTeamUser: _gameSession != null && CheckIsPearlTeam(dto.team));
        }

        /// <summary>
        /// Given the uid-to-team map, true only when the current user's own entry has the blue team
        /// id; an empty map gives false, and a null map throws.
        /// </summary>
        private bool CheckIsPearlTeam(System.Collections.Generic.Dictionary<string, string> teamMap)
        {
            return teamMap.Any(user => user.Value == RubyVsPearlSocialBonusGameConstants.BlueTeamId && user.Key == _gameSession.UserId);
        }
    }
}
