// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations.StickyIconStickOnFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations
{
    public partial class StickyIconStickOnFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        /// <summary>The builder finds its sets by id: the sticky icons' feature id (CommonConstants).</summary>
        public override string Id => global::BRITEVEX.Machines.Slots.Games.Common.CommonConstants.StickyIconStickOnFeatureId;
    }
}
