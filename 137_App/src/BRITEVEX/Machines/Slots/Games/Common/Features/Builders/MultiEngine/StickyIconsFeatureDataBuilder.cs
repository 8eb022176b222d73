// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.MultiEngine.StickyIconsFeatureDataBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.MultiEngine
{
    public partial class StickyIconsFeatureDataBuilder
    {
        public StickyIconsFeatureDataBuilder() { }
    }
}
