/*
 * Turns a spin response into the random wild DTO for one game field. Each ICON_REPLACEMENT
 * change-icon entry is matched to the response icon at its position. Entries with no icon there,
 * or on another field, are skipped. Each kept entry becomes a placement carrying the new icon and
 * a per-line asset key, and each key is also recorded once in first-seen order. The same object
 * serves as the view DTO.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Newtonsoft.Json;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Features.Actions.Factories;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.Extensions;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.MfeSlotGames.Game13522.Slot.RandomWild.Dto;

namespace BRITEVEX.Machines.MfeSlotGames.Game13522.Slot.RandomWild
{
    public class SlotoHeroesSilverLionRandomWildDataBuilder : FeatureDataBuilderBase
    {
        private const string AssetKetPattern = "randomWild_gameField_{0}_line_{1}";
        
        private readonly int _gameFieldIndex;

        public SlotoHeroesSilverLionRandomWildDataBuilder(int gameFieldIndex)
        {
            _gameFieldIndex = gameFieldIndex;
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            var upgradeWinInfos = featureContext.CurrentResponse
                .FeaturesTrigger
                .ByTriggerType("ICON_REPLACEMENT")
                .GetChangeIconValues()
                .ToArrayOrSelf();

            // With no trigger entries both lists stay empty, and an empty DTO is still returned.
            var iconInfoDtos = new List<SlotoHeroesSilverLionInfoDto>();
            var uniqueAssetKeys = new List<string>();

            foreach (var upgradeWinInfo in upgradeWinInfos)
            {
                // Looks up one position at a time and takes the first icon found; null means the
                // response has no icon there.
                var positionInfo = featureContext.CurrentResponse.Icons.ByPositions(new[] {upgradeWinInfo.position}).FirstOrDefault();
                
                if (positionInfo == null || positionInfo.GameFieldIndex != _gameFieldIndex)
                {
                    continue;
                }
                
                var assetKey = string.Format(AssetKetPattern, positionInfo.GameFieldIndex, positionInfo.LineIndex);

                iconInfoDtos.Add(new SlotoHeroesSilverLionInfoDto(positionInfo.GameFieldIndex, positionInfo.ReelIndex, positionInfo.LineIndex, upgradeWinInfo.toIcon, assetKey));

                if (!uniqueAssetKeys.Contains(assetKey))
                {
                    uniqueAssetKeys.Add(assetKey);
                }
            }

            return new SlotoHeroesSilverLionRandomWildDto(iconInfoDtos, uniqueAssetKeys);
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            // No conversion is needed because the DTO implements both interfaces; a model DTO of
            // another type throws InvalidCastException.
            return (IFeatureViewDto) featureModelDto;
        }
    }
}
