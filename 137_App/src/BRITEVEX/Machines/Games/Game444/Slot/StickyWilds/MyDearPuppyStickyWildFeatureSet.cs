// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game444.Slot.StickyWilds.MyDearPuppyStickyWildFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game444.Slot.StickyWilds
{
    public partial class MyDearPuppyStickyWildFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        /// <summary>The builder finds its sets by id: the id 444's spin animation asks by.</summary>
        public override string Id => "StickyWildFeature";
    }
}
