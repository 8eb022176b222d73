// The nudging wild's view reels (BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons.NudgingViewReelWithIconReplacementProvider),
// written from its callers (the nudging wild sets of machines 381 and 487): the current response's view reels of the
// engine given (engine 0 by default), which the nudging builders read the wilds from.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.NudgingWild;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons
{
    public partial class NudgingViewReelWithIconReplacementProvider : INudgingViewReelProvider
    {
        public NudgingViewReelWithIconReplacementProvider() { }

        /// <summary>The engine index is stored only: the response holds the view reels of the machine's one field.</summary>
        public NudgingViewReelWithIconReplacementProvider(int engineIndex)
        {
            EngineIndex = engineIndex;
        }

        public int EngineIndex { get; }

        public List<List<int>> GetViewReels(IResponseFeatureContext featureContext) => featureContext?.CurrentResponse?.ViewReels;
    }
}
