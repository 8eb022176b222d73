// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors.IsBonusDetector is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors
{
    public partial class IsBonusDetector
    {
        public IsBonusDetector() { }
    }
}
