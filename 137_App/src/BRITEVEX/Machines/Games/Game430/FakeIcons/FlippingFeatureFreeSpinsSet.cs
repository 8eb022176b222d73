// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game430.FakeIcons.FlippingFeatureFreeSpinsSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game430.FakeIcons
{
    public partial class FlippingFeatureFreeSpinsSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBaseCore
    {
        // The feature builder finds its sets by id: named as its regular twin's (ours).
        public override string Id => "Flipping Free Spins Feature";
    }
}
