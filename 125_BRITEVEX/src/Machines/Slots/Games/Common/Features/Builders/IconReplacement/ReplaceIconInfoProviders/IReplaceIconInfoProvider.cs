/*
 * Collects, from the current spin response, a read-only list of icon replacement infos.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IconReplacement;
using BRITEVEX.Machines.Networking.Model;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.IconReplacement.ReplaceIconInfoProviders
{
    public interface IReplaceIconInfoProvider
    {
        IReadOnlyList<ReplaceIconInfo> CollectIconReplacementInfos(SpinResponseEx currentResponse);
    }
}
