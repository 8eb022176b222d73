// Stand-in written from the program's callers: BRITEVEX.EventBusExtensions.Params.SlotSyncEvents.TotalWinUpdatingInfo is used here but not held by this program.

namespace BRITEVEX.EventBusExtensions.Params.SlotSyncEvents
{
    public partial class TotalWinUpdatingInfo
    {
        public TotalWinUpdatingInfo() { }
        public TotalWinUpdatingInfo(dynamic lastValue, double value) { }
    }
}
