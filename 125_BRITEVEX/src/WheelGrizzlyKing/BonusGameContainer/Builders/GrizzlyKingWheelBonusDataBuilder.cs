/*
 * Turns bonus API responses into the Grizzly King wheel models. BuildStartDto reads the initial
 * win from the preview info and creates one sector per combination. BuildClickDto looks up the
 * selected combination, computes the win from the sector type and the start model's initial win,
 * and wraps it in a BonusGameWinDataDto built from the stored bonus game data. CreateSectorInfo is
 * the shared step that turns one combination into a sector.
 */
using System.Collections.Generic;
using System.Linq;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using Newtonsoft.Json;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.WheelGrizzlyKing.BonusGameContainer.Models;

namespace BRITEVEX.WheelGrizzlyKing.BonusGameContainer.Builders
{
    public class GrizzlyKingWheelBonusDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto, GrizzlyKingWheelStartModel, GrizzlyKingWheelClickModel>
    {
        private readonly BonusGameData _bonusGameData;

        public GrizzlyKingWheelBonusDataBuilder(BonusGameData bonusGameData)
        {
            _bonusGameData = bonusGameData;
        }

        public GrizzlyKingWheelStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            // The info JSON is parsed only for its "seed" number, and that number becomes the
            // initial win.
            var initialWin = JsonConvert.DeserializeAnonymousType(response.info.ToString(), new { seed = 0.0 }).seed;

            var sectors = new List<GrizzlyKingWheelSectorInfo>();
            // Sectors are kept in response order, so a sector's position matches its combination
            // index.
            foreach (var combination in response.combinations)
            {
                sectors.Add(CreateSectorInfo(combination));
            }

            var startModel = new GrizzlyKingWheelStartModel(sectors, initialWin, MiniGameStartState.Prepare);

            return startModel;
        }

        public GrizzlyKingWheelClickModel BuildClickDto(BonusGameApiPlayDto response, GrizzlyKingWheelStartModel bonusBonusStartDto)
        {
            var itemId = response.selectedItems.FirstOrDefault().itemId;
            // The selected itemId is used as an index into combinations, so it must be a position
            // in that list.
            var sectorInfo = CreateSectorInfo(response.combinations[itemId]);
            // For example, a multiplier sector with value 5 and an initial win of 200 gives a win
            // of 1000; a repeat-win sector always gives 0 here.
            var winAmount = sectorInfo.SectorType == GrizzlyKingSectorType.Multiplier 
                ? sectorInfo.Value * bonusBonusStartDto.InitialWin
                : 0; 
            
            var winDto = new BonusGameWinDataDto(_bonusGameData, winAmount);

            // The initial win is copied into the click model, so later steps can use it without
            // reading the start model again.
            var clickModel = new GrizzlyKingWheelClickModel(sectorInfo.SectorId, winDto, bonusBonusStartDto.InitialWin, sectorInfo.SectorType,
                MiniGameClickState.StartEvent);
            return clickModel;
        }

        private static GrizzlyKingWheelSectorInfo CreateSectorInfo(CombinationDto combination)
        {
            var combinationId = combination.combinationId;
            // Only the first reward of a combination is read. A "COINS_MULTIPLIER" reward becomes
            // a multiplier sector with the reward's value; any other reward type is treated as
            // repeat win.
            var rewardDto = combination.rewards.FirstOrDefault();
            if (rewardDto.type == "COINS_MULTIPLIER")
            {
                return new GrizzlyKingWheelSectorInfo(GrizzlyKingSectorType.Multiplier, rewardDto.value, combinationId);
            }

            // Parsing happens in two passes: the "extras" object is turned back into a JSON
            // string, then read again for its integer "repeatWin".
            var extras = JsonConvert.DeserializeAnonymousType(rewardDto.info.ToString(), new { extras = new object() }).extras.ToString();
            var repeatWin = JsonConvert.DeserializeAnonymousType(extras, new { repeatWin = 0 }).repeatWin;
            return new GrizzlyKingWheelSectorInfo(GrizzlyKingSectorType.RepeatWin, repeatWin, combinationId);
        }
    }
}
