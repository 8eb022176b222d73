// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling.CashSquadConstants is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling
{
    public partial class CashSquadConstants
    {
        public static global::System.Collections.Generic.Dictionary<string, int> DefaultReelsModeIds { get; set; }
        public static global::System.Collections.Generic.Dictionary<string, int> IndependentReelsModeIds { get; set; }
    }
}
