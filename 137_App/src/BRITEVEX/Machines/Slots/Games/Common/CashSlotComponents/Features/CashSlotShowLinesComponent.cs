// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.CashSlotShowLinesComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features
{
    public partial class CashSlotShowLinesComponent : global::BRITEVEX.Machines.Slots.Components.ShowLinesComponent
    {
        public CashSlotShowLinesComponent(global::BRITEVEX.Machines.BetManager betManager) : base(betManager) { }
    }
}
