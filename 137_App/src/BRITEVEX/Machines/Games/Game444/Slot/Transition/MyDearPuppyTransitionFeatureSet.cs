// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game444.Slot.Transition.MyDearPuppyTransitionFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game444.Slot.Transition
{
    public partial class MyDearPuppyTransitionFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        /// <summary>The builder finds its sets by id; no caller asks this one by id: its name.</summary>
        public override string Id => nameof(MyDearPuppyTransitionFeatureSet);
    }
}
