/*
 * Converts the mini game service's preview and play responses into the wheel's start and click
 * models. Both paths read loosely typed info fields by turning them into strings and parsing them
 * with Json.NET anonymous types, where a missing field falls back to the template default of false
 * or 0.0. The preview finds the win-all wedge, if any, to color every sector, and takes each
 * wedge's value from its first reward.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using OneClickMiniGame.MiniGameContainers.FarmFortuneFeedingAnimalsMiniGameContainer.Model;
using BRITEVEX.MiniGameService.API.Model.Dto;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace OneClickMiniGame.MiniGameContainers.FarmFortuneFeedingAnimalsMiniGameContainer.Builders
{
    public class FeedingAnimalsMiniGameDataBuilder :
        IMinigameDataBuilder<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto,
            FeedingAnimalsMiniGameStartModel, FeedingAnimalsMiniGameClickModel>
    {
        public FeedingAnimalsMiniGameStartModel BuildStartDto(MiniGameServiceApiPreviewDto response)
        {
            // Null when no wedge's info has winAll true; GetSectorColor then leaves every sector
            // red.
            var winAllSector = response.wedges.FirstOrDefault(wedge =>
            {
                var winAllInfo = JsonConvert.DeserializeAnonymousType(wedge.info.ToString(), new {winAll = false});
                return winAllInfo.winAll;
            });

            var sectorsInfo = new List<FeedingAnimalsWheelSectorInfo>();
            foreach (var sector in response.wedges)
            {
                var color = GetSectorColor(sector, winAllSector);

                // Reads only the first reward, so each wedge needs at least one reward entry.
                var sectorValueInfo =
                    JsonConvert.DeserializeAnonymousType(sector.rewards[0].info.ToString(), new {skuValue = 0.0});
                var sectorValue = sectorValueInfo.skuValue;

                sectorsInfo.Add(new FeedingAnimalsWheelSectorInfo(sector.wedgeId, color, sectorValue));
            }

            // The response's targetType becomes BackgroundId, which selects the product_{n}
            // background state.
            return new FeedingAnimalsMiniGameStartModel(MiniGameStartState.Preview,
                sectorsInfo,
                response.info.targetType);
        }

        public FeedingAnimalsMiniGameClickModel BuildClickDto(MiniGameServiceApiPlayDto response,
            FeedingAnimalsMiniGameStartModel startDto)
        {
            var winAllInfo = JsonConvert.DeserializeAnonymousType(response.info.ToString(), new {winAll = false});
            var winAll = winAllInfo.winAll; 
            var sectorValueInfo =
                JsonConvert.DeserializeAnonymousType(response.rewards[0].info.ToString(), new {skuValue = 0.0});
            var sectorValue = sectorValueInfo.skuValue;

            // The returned wedgeId is used as the wheel stop index.
            return new FeedingAnimalsMiniGameClickModel(MiniGameClickState.UserAction, response.wedgeId,
                sectorValue,
                winAll);
        }

        /// <summary>
        /// Example with win-all wedge 3: wedge 3 is black, ids 0, 2, 4 and 6 differ in parity from
        /// it and turn white, and the other odd ids stay red.
        /// </summary>
        private static string GetSectorColor(GameWedgeDto sector, GameWedgeDto winAllSector)
        {
            var color = FeedingAnimalsMiniGameConstants.WheelRedSectorColor;

            if (winAllSector != null)
            {
                if (sector.wedgeId == winAllSector.wedgeId)
                    color = FeedingAnimalsMiniGameConstants.WheelBlackSectorColor;
                else if (sector.wedgeId % 2 != winAllSector.wedgeId % 2)
                    color = FeedingAnimalsMiniGameConstants.WheelWhiteSectorColor;
            }

            return color;
        }
    }
}
