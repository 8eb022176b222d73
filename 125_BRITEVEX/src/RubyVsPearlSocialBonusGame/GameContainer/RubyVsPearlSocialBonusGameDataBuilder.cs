/*
 * Turns server step data for the bonus into start and click models. Each builder logs the raw JSON
 * step string, deserializes it into RubyVsPearlStepDto with Json.NET and copies its fields into a
 * model. Round ids count from zero, so the spins left are spinsAmount minus (roundId + 1). The
 * pearl team flag is set only when a session exists and the session user is listed under the blue
 * team id.
 */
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
        private readonly BRITEVEX.Contracts.Session.IGameSession _gameSession;
        private readonly Logger _logger = LogManager.Default.GetLogger("RubyVsPearlSocialBonusGameDataBuilder");

        public RubyVsPearlSocialBonusGameDataBuilder(BRITEVEX.Contracts.Session.IGameSession gameSession)
        {
            _gameSession = gameSession;
        }

        public RubyVsPearlSocialBonusGameStartModel BuildStartDto(ISocialBonusData response)
        {
            _logger.Log(LogLevel.Log, response.StepData.Data);
            var dto = JsonConvert.DeserializeObject<RubyVsPearlStepDto>(response.StepData.Data);
            // With 10 spins, round 0 gives Enter and 9 spins left, and round 3 gives Continue and
            // 6 left. When _gameSession is null, the && stops before CheckIsPearlTeam runs and the
            // flag is false.
            return new RubyVsPearlSocialBonusGameStartModel(
                dto.roundId == 0 ? MiniGameStartState.Enter : MiniGameStartState.Continue,
                dto.spinsAmount - (dto.roundId + 1),
                dto.spinsAmount,
                dto.reels,
                dto.level,
                dto.attacks,
                dto.upgrades,
                _gameSession != null && CheckIsPearlTeam(dto.team));
        }

        public RubyVsPearlSocialBonusGameClickModel BuildClickDto(ISocialBonusData response, RubyVsPearlSocialBonusGameStartModel startDto)
        {
            _logger.Log(LogLevel.Log, response.StepData.Data);
            var dto = JsonConvert.DeserializeObject<RubyVsPearlStepDto>(response.StepData.Data);

            // The last round is spinsAmount - 1. With 10 spins, round 9 gives Finished and 0 left,
            // while round 8 gives Continue and 1 left.
            return new RubyVsPearlSocialBonusGameClickModel(
                dto.roundId == dto.spinsAmount -1 ? MiniGameClickState.Finished : MiniGameClickState.Continue,
                dto.spinsAmount - (dto.roundId + 1),
                dto.level,
                dto.extraSpins,
                dto.reels,
                dto.attacks,
                dto.upgrades,
                dto.ceaseFire,
                dto.uid,
                _gameSession != null && CheckIsPearlTeam(dto.team));
        }

        private bool CheckIsPearlTeam(System.Collections.Generic.Dictionary<string, string> teamMap)
        {
            // True only if some entry has the value "BLUE" and a key equal to the session user id.
            // An empty map returns false, and a null map makes Any throw ArgumentNullException.
            return teamMap.Any(user => user.Value == RubyVsPearlSocialBonusGameConstants.BlueTeamId && user.Key == _gameSession.UserId);
        }
    }
}
