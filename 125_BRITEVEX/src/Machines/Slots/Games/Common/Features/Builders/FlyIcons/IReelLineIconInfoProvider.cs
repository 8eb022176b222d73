/*
 * Lists reel line position info for icons, given an array of icon ids and a response feature
 * context.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.FlyIcons
{
    public interface IReelLineIconInfoProvider
    {
        IReadOnlyList<ReelLinePositionIconInfo> GetReelLinePositionIconInfos(int[] iconIds, IResponseFeatureContext featureContext);
    }
}
