// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game465.Slot.DashboardProgress.PinataDashboardProgressComponent is used here but not held by this program.
// The machine's settings below, which nothing of the plain component reads, are stored only.

namespace BRITEVEX.Machines.Games.Game465.Slot.DashboardProgress
{
    public partial class PinataDashboardProgressComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        private string _resourcePath;
        private global::BRITEVEX.Machines.Slots.Components.Merits.Container<PinataDashboardProgressDto> _container;

        public void SetResourcePath(string resourcePath) => _resourcePath = resourcePath;

        public void SetContainer(global::BRITEVEX.Machines.Slots.Components.Merits.Container<PinataDashboardProgressDto> container) => _container = container;
    }
}
