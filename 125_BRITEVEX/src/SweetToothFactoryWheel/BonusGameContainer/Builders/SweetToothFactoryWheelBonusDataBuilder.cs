/*
 * Turns bonus game API responses into wheel models. BuildStartDto first reads each item's info
 * JSON into a map from feature id to group id. It keeps only combinations whose first feature id
 * is in that map and builds each sector from the combination's first reward, with the group id as
 * the sector id. BuildClickDto takes the first selected item's id and looks up the start model
 * sector with that id, so play responses rely on the sectors built here.
 */
using System.Collections.Generic;
using System.Linq;
using BonusGame.Api.Model.Dto.V1;
using Newtonsoft.Json;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.SweetToothFactoryWheel.BonusGameContainer.Model;

namespace BRITEVEX.SweetToothFactoryWheel.BonusGameContainer.Builders
{
    public class SweetToothFactoryWheelBonusDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto, SweetToothFactoryWheelBonusStartModel, SweetToothWheelBonusClickModel>
    {
        public SweetToothFactoryWheelBonusStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            Dictionary<int, int> activeFeatureIds = GetActiveFeaturesIds(response.items);

            var sectors = response
                .combinations
                .Where(c => activeFeatureIds.Keys.Contains(c.features.First().id))
                .Select(combination =>
                    CreateSectorInfo(combination, activeFeatureIds[combination.features.First().id])
                )
                .ToList();

            return new SweetToothFactoryWheelBonusStartModel(MiniGameStartState.BonusPopup, sectors);
        }

        /// <summary>
        /// Each item's info is parsed twice, once for "feature" and once for "groupId", and Add
        /// throws if two items yield the same feature id.
        /// </summary>
        private Dictionary<int, int> GetActiveFeaturesIds(ItemDto[] responseItems)
        {
            var activeFeatureIds = new Dictionary<int, int>();
            foreach (var itemDto in responseItems)
            {
                // These anonymous objects only tell DeserializeAnonymousType what type to build
                // from the JSON.
                var featureAnonimousType = new {feature = -1};
                var groupIdAnonimousType = new {groupId = -1};

                var feature = JsonConvert.DeserializeAnonymousType(itemDto.info.ToString(), featureAnonimousType);
                var group = JsonConvert.DeserializeAnonymousType(itemDto.info.ToString(), groupIdAnonimousType);

                activeFeatureIds.Add(feature.feature, group.groupId);
            }

            return activeFeatureIds;
        }

        public SweetToothWheelBonusClickModel BuildClickDto(BonusGameApiPlayDto response, SweetToothFactoryWheelBonusStartModel startDto)
        {
            // The selected item id is compared with SectorId, which holds a group id. Both First
            // calls throw when the selection is empty or no sector matches.
            int winSectorId = response.selectedItems.First().itemId;

            SweetToothWheelBonusSectorInfo winSector = startDto.Sectors.First(o => o.SectorId == winSectorId);

            return new SweetToothWheelBonusClickModel(MiniGameClickState.WaitingClick, winSector);
        }

        /// <summary>
        /// Only the first reward is read, and its info is parsed four times, each time pulling one
        /// field from its "data" object.
        /// </summary>
        private SweetToothWheelBonusSectorInfo CreateSectorInfo(CombinationDto combination, int sectorIndex)
        {
            var reward = combination.rewards.First();

            var gems1 = JsonConvert.DeserializeAnonymousType(reward.info.ToString(), new {data = new {gems = false}});
            var missionId1 =
                JsonConvert.DeserializeAnonymousType(reward.info.ToString(), new {data = new {missionId = -1}});
            var goalLimit1 =
                JsonConvert.DeserializeAnonymousType(reward.info.ToString(), new {data = new {goalLimit = -1}});
            var spinLimit1 =
                JsonConvert.DeserializeAnonymousType(reward.info.ToString(), new {data = new {spinLimit = -1}});

            // The values are passed in the order sector index, gems, mission id, goal limit and
            // spin limit.
            return new SweetToothWheelBonusSectorInfo(sectorIndex, gems1.data.gems, missionId1.data.missionId, goalLimit1.data.goalLimit, spinLimit1.data.spinLimit);
        }
    }
}
