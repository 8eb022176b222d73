/*
 * Inactive is -1, then Showing is 0 and Active is 1, so the default value 0 is Showing, not
 * Inactive.
 */
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Clash.ClashBattle.Enums
{
    public enum ItemStatus
    {
        Inactive = -1,
        Showing,
        Active
    }
}
