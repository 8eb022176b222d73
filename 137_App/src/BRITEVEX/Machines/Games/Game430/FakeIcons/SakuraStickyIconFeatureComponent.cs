// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game430.FakeIcons.SakuraStickyIconFeatureComponent is used here but not held by this program.
// The machine's settings below, which nothing of the plain component reads, are stored only.

namespace BRITEVEX.Machines.Games.Game430.FakeIcons
{
    public partial class SakuraStickyIconFeatureComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        private global::BRITEVEX.Machines.Games.Game430.FakeIcons.Container<SakuraStickyIconDto> _container;

        public void SetContainer(global::BRITEVEX.Machines.Games.Game430.FakeIcons.Container<SakuraStickyIconDto> container) => _container = container;
    }
}
