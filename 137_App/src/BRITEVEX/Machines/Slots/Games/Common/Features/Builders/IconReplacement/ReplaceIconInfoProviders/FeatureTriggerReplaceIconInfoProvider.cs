// Stand-in: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.IconReplacement.ReplaceIconInfoProviders.FeatureTriggerReplaceIconInfoProvider
// (the icon replacements a response's feature triggers carry) is not held by this program, and no caller shows how a trigger encodes its
// replacement (from/to icon, cell); the plain provider: a response carries none.
using System.Collections.Generic;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IconReplacement;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.IconReplacement.ReplaceIconInfoProviders
{
    public class FeatureTriggerReplaceIconInfoProvider : IReplaceIconInfoProvider
    {
        public virtual IReadOnlyList<ReplaceIconInfo> CollectIconReplacementInfos(SpinResponseEx spinResponse) => new ReplaceIconInfo[0];
    }
}
