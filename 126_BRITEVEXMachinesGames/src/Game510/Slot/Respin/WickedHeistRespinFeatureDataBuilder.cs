/*
 * Works out which reels take part in the respin's expanding wilds and collects the wild icons on
 * them into the model DTO. On a game-start response with no previous response and a respin
 * pending, the reels come from the restored icon indexes, each converted to a column with the
 * field width. Otherwise the reels are those whose visible column consists only of the wild icon,
 * or only of its replacement icon if no reel is all wild. For each chosen reel, every response
 * icon matching either wild id on that reel is collected. The model DTO is also returned as the
 * view DTO.
 */
namespace BRITEVEX.Machines.Games.Game510.Slot.Respin
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using global::ReelsEngine.BaseGame.ReelNetAPI;
    using BRITEVEX.Machines.Slots.Games.Common;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.Respin;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.Respin.Contracts;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin.Contracts;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
    using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

    internal class WickedHeistRespinFeatureDataBuilder : RespinFeatureDataBuilder
    {
        private readonly ISlotComponents510Configuration _configuration;

        public WickedHeistRespinFeatureDataBuilder(
            IRespinDetectorCommandFactory respinDetectorCommandFactory,
            IRespinStickedReelsCommandFactory respinStickedReelsCommandFactory,
            IRespinCountCommandFactory respinCountCommandFactory,
            ISlotComponents510Configuration configuration)
            : base(
                respinDetectorCommandFactory,
                respinStickedReelsCommandFactory,
                respinCountCommandFactory)
        {
            _configuration = configuration;
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            // Replaced in both branches below; the empty list is only a starting value.
            var reelIndexes = new List<int>();

            if (featureContext.PreviousResponse == null && featureContext.CurrentResponse.Spin.IsStartGame &&
                featureContext.CurrentResponse.Respin.NextSpinWillBeRespin)
            {
                // Distinct collapses several restored positions on the same column into one reel
                // index, so the Add calls below never see a duplicate key.
                reelIndexes =
                    featureContext.CurrentResponse.RestoredIconsIndexes
                        .Select(
                            i =>
                                LinearMatrixUtils.LinearToColumnIndex(
                                    Convert.ToInt32(i),
                                    _configuration.FieldSize.Width))
                        .Distinct()
                        .ToList();
            }
            else
            {
                // Reel indexes from GetReelIndex are unique by construction, one per column.
                reelIndexes = GetReelIndex(featureContext, _configuration.WildIcon);

                // The replacement icon is checked only when no reel is entirely wild, so the two
                // kinds of column are never combined.
                if (reelIndexes.Count == 0)
                {
                    reelIndexes = GetReelIndex(featureContext, _configuration.WildIconReplacement);
                }
            }

            var icons = new Dictionary<int, List<ReelLinePositionIconInfo>>();

            foreach (int reelIndex in reelIndexes)
            {
                // Both wild ids are collected, whichever of them selected the reel.
                icons.Add(
                    reelIndex,
                    featureContext.CurrentResponse.Icons
                        .Where(
                            icon =>
                                (icon.IconId == _configuration.WildIcon ||
                                 icon.IconId == _configuration.WildIconReplacement) &&
                                icon.ReelIndex == reelIndex).ToList());
            }

            return new WickedHeistRespinFeatureModelDto(icons);
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            // Works only for WickedHeistRespinFeatureModelDto, which implements both interfaces.
            // Any other model type throws InvalidCastException.
            return (IFeatureViewDto)featureModelDto;
        }

        private List<int> GetReelIndex(IResponseFeatureContext featureContext, int iconId)
        {
            // A column is selected when every entry equals iconId. Example: with columns [5,5,5]
            // and [1,5,5] and iconId 5, only index 0 is returned. An empty column also matches,
            // since both counts are 0.
            return featureContext.CurrentResponse.ViewReels.Select((item, index) => new { item, index }).Where(
                item => item.item.Count(i => i == iconId) == item.item.Count).Select(items => items.index).ToList();
        }
    }
}
