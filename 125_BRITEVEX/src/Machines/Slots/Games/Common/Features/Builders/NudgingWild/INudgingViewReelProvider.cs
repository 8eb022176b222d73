/*
 * Returns view reels as a list of integer lists, built from a response feature context.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.NudgingWild
{
    public interface INudgingViewReelProvider
    {
        List<List<int>> GetViewReels(IResponseFeatureContext featureContext);
    }
}
