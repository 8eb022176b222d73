// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game444.Slot.AdditionalSpin.MyDearPuppyAdditionalSpinFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game444.Slot.AdditionalSpin
{
    public partial class MyDearPuppyAdditionalSpinFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        /// <summary>The builder finds its sets by id: the id 444's free-spins animation asks by.</summary>
        public override string Id => "AdditionalSpinIconsAnimationFeatureId";
    }
}
