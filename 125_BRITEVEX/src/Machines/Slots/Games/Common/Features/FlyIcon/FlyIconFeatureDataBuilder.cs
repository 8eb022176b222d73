/*
 * Collects from a spin response the positions of the icons with the configured ids, grouped by
 * icon id. The result is marked as available when at least one group exists.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FlyIcon
{
    public class FlyIconFeatureDataBuilder
    {
        private readonly int[] _iconsIds;

        public FlyIconFeatureDataBuilder(params int[] iconsIds)
        {
            _iconsIds = iconsIds;
        }

        public FlyIconFeatureDto Build(SpinResponseEx spinResponseEx)
        {
            // GroupBy keeps the groups in order of each id's first appearance. When no icon
            // matches, there are no groups, so the second constructor argument is false.
            var iconInfoGroups = spinResponseEx.Icons.ByIconIds(_iconsIds)
                .GroupBy(info => info.IconId)
                .Select(infoGroup =>
                    new KeyValuePair<int, ReelLinePositionIconInfo[]>(infoGroup.Key, infoGroup.ToArray())).ToList();

            return new FlyIconFeatureDto(iconInfoGroups, iconInfoGroups.Count > 0);
        }
    }
}
