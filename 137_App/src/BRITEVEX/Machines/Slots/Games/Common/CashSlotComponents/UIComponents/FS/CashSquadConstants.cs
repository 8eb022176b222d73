// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.UIComponents.FS.CashSquadConstants is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.UIComponents.FS
{
    public partial class CashSquadConstants
    {
        public static dynamic DefaultReelsModeIds { get; set; }
    }
}
