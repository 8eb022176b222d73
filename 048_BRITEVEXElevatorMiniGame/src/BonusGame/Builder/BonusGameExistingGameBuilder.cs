/*
 * Turns a bonus-game description DTO into BonusGameExistingGame models, one per game entry. For
 * each entry the untyped info object is turned into a string with ToString and parsed twice with
 * Json.NET anonymous-type templates. The first parse reads client display values, and the second
 * reads the level limits and special levels. The special levels are then sorted by level.
 */
using System.Linq;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using Newtonsoft.Json;
using BRITEVEX.ElevatorMiniGame.BonusGame.Dto;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;

namespace BRITEVEX.ElevatorMiniGame.BonusGame.Builder
{
    internal class BonusGameExistingGameBuilder : IBonusGameExistingGameBuilder
    {
        public BonusGameExistingGame[] BuildExistingGames(BonusGameApiDescriptionDto bonusGameDto)
        {
            // A null description or a null game list yields null, not an empty array, so callers
            // must check for null.
            if (bonusGameDto?.games == null) return null;
            
            return bonusGameDto.games.Select(BuildExistingGame).ToArray();
        }

        public BonusGameExistingGame BuildExistingGame(BonusGameInfoDto bonusGameInfoDto)
        {
            var clientInfo = BuildClientInfo(bonusGameInfoDto.info);
            var levelsInfo = BuildLevelsInfo(bonusGameInfoDto.info);
            return new BonusGameExistingGame(bonusGameInfoDto.gameId, levelsInfo, clientInfo);
        }

        private BonusGameClientInfo BuildClientInfo(object info)
        {
            // The anonymous template only gives Json.NET the field names and types of the object
            // it fills from the info JSON.
            var clientInfoDtoTemplate = new
            {
                assetKey = string.Empty,
                configLabel = string.Empty,
                maxCoinsReward = 0d,
            };
            // info must be non-null and its ToString must produce JSON text; a null info throws
            // here before anything is built.
            var anonymous = JsonConvert.DeserializeAnonymousType(info.ToString(), clientInfoDtoTemplate);
            return new BonusGameClientInfo(anonymous.assetKey, anonymous.configLabel, anonymous.maxCoinsReward);
        }

        private BonusGameLevelsInfo BuildLevelsInfo(object info)
        {
            var levelsInfoDtoTemplate = new
            {
                specialLevels = new BonusGameSpecialLevelInfo[0],
                premiumLevelMaxId = -1,
                freemiumLevelMaxId = -1,
            };
            var anonymous = JsonConvert.DeserializeAnonymousType(info.ToString(), levelsInfoDtoTemplate);
            var specialLevels = BuildSpecialLevels(anonymous.specialLevels);
            return new BonusGameLevelsInfo(anonymous.premiumLevelMaxId, anonymous.freemiumLevelMaxId, specialLevels);
        }

        private BonusGameSpecialLevel[] BuildSpecialLevels(BonusGameSpecialLevelInfo[] specialLevelsInfo)
        {
            // LINQ OrderBy is stable, so entries are sorted by ascending level and ties keep their
            // JSON order. For example, levels 7, 3, 7 come out as 3, 7, 7.
            return specialLevelsInfo.Select(x => new BonusGameSpecialLevel(x.level, x.type)).OrderBy(x => x.Level)
                .ToArray();
        }
    }
}
