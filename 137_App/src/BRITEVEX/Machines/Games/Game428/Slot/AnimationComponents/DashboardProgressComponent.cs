// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game428.Slot.AnimationComponents.DashboardProgressComponent is used here but not held by this program.
// The machine's settings below, which nothing of the plain component reads, are stored only.

namespace BRITEVEX.Machines.Games.Game428.Slot.AnimationComponents
{
    public partial class DashboardProgressComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        private string _resourcePath;
        private global::BRITEVEX.Machines.Slots.Components.Merits.Container<global::System.Collections.Generic.IReadOnlyList<ItemDto>> _container;

        public void SetResourcePath(string resourcePath) => _resourcePath = resourcePath;

        public void SetContainer(global::BRITEVEX.Machines.Slots.Components.Merits.Container<global::System.Collections.Generic.IReadOnlyList<ItemDto>> container) => _container = container;
    }
}
