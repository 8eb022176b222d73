// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game430.FakeIcons.FlippingFeatureRegularSpinsSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game430.FakeIcons
{
    public partial class FlippingFeatureRegularSpinsSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBaseCore
    {
        // The feature builder finds its sets by id: the id 430's postponed condition waits on.
        public override string Id => "Flipping Regular Feature";
    }
}
