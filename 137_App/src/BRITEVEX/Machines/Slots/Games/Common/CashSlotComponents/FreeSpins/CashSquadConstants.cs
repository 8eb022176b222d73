// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FreeSpins.CashSquadConstants is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FreeSpins
{
    public partial class CashSquadConstants
    {
        public static dynamic EngineByFsModeId { get; set; }
    }
}
