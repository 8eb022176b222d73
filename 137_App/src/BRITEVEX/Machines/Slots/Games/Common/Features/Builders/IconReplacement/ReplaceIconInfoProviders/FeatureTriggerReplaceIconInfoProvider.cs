// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.IconReplacement.ReplaceIconInfoProviders.FeatureTriggerReplaceIconInfoProvider is used here but not held by this program.
// The icon replacements a spin's feature triggers tell: each replacement value (the icon replaced, the icon put there and
// its position on the reels, the shape the dynamic icon replacer reads) at the response icon of that position. Which
// triggers carry them is not shown by any caller: here every trigger whose values are replacements (guessed).
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IconReplacement;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.IconReplacement.ReplaceIconInfoProviders
{
    public partial class FeatureTriggerReplaceIconInfoProvider : IReplaceIconInfoProvider
    {
        public FeatureTriggerReplaceIconInfoProvider() { }

        public virtual IReadOnlyList<ReplaceIconInfo> CollectIconReplacementInfos(SpinResponseEx spinResponse) =>
            (spinResponse?.FeaturesTrigger ?? new NreFeaturesTrigger[0])
                .SelectMany(trigger => trigger.Values as NreUpgradeWinInfo[] ?? new NreUpgradeWinInfo[0])
                .SelectMany(info => spinResponse.Icons.ByPositions(info.position).Take(1)
                    .Select(icon => new ReplaceIconInfo(info.fromIcon, info.toIcon, icon)))
                .ToList();
    }
}
