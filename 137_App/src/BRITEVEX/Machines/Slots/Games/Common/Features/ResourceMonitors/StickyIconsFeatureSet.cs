// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors.StickyIconsFeatureSet is used here but not held by this program.
// The sticky icons feature: the sticky icons detector (as 491's wild reels set takes it) and the sticky icons data builder (its
// model, StickyIconsFeatureModelDto, is what 398's and 503's action sources read, 503 making one an engine). Its subclasses give
// their action source and resource monitor; no caller shows one of its own. It is found by the sticky wild feature's id,
// which 398's and 503's animation components ask.
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.StickyIcons;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors
{
    public partial class StickyIconsFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        public override string Id => CommonConstants.StickyWildFeatureId;
        protected override FeatureDataBuilderBase CreateFeatureDataBuilder() => new StickyIconsFeatureDataBuilder();
        protected override FeatureDetectorBase CreateFeatureDetector() => new StickyIconsFeatureDetector();
    }
}
