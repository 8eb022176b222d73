// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors.CustomReelLinePositionIconInfoProvider is used here but not held by this program.
// The fly-icon builders' icon finder: every cell of the spin's view reels that holds one of the given icon ids.
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Providers;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors
{
    public class CustomReelLinePositionIconInfoProvider : IReelLineIconInfoProvider
    {
        public IReadOnlyList<ReelLinePositionIconInfo> GetReelLinePositionIconInfos(int[] iconIds, IResponseFeatureContext featureContext)
        {
            var viewReels = featureContext.GetCurrentViewReels();
            if (viewReels == null)
                return new ReelLinePositionIconInfo[0];
            return ProviderHelper.ConvertViewReels(viewReels).Where(icon => iconIds.Contains(icon.IconId)).ToList();
        }
    }
}
