// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors.SimpleResourceMonitor is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors
{
    public partial class SimpleResourceMonitor
    {
        public SimpleResourceMonitor() { }
        public SimpleResourceMonitor(dynamic scatterRevealPath) { }
        public SimpleResourceMonitor(string coinGrabTallyPath, string wildCoversPath) { }
    }
}
