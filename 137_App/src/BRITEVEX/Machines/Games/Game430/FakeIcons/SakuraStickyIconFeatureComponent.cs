// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game430.FakeIcons.SakuraStickyIconFeatureComponent is used here but not held by this program.
// The machine's settings below, which nothing of the plain component reads, are stored only.
// Machine 430 appends it as an IFeatureProvider, for the feature manager. The sticky-icon feature it would give is built
// on its container, whose pieces (the container, the data builder, the action source and the DTO) are in no file and
// whose callers show only their construction: it gives no feature.
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;

namespace BRITEVEX.Machines.Games.Game430.FakeIcons
{
    public partial class SakuraStickyIconFeatureComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase, IFeatureProvider
    {
        private global::BRITEVEX.Machines.Games.Game430.FakeIcons.Container<SakuraStickyIconDto> _container;

        public void SetContainer(global::BRITEVEX.Machines.Games.Game430.FakeIcons.Container<SakuraStickyIconDto> container) => _container = container;

        public IFeature[] GetFeatures() => new IFeature[0];
    }
}
