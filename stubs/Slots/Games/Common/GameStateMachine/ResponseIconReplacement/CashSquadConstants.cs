// Stand-in written from the program's callers: Slots.Games.Common.GameStateMachine.ResponseIconReplacement.CashSquadConstants is used here but not held by this program.

namespace Slots.Games.Common.GameStateMachine.ResponseIconReplacement
{
    public enum CashSquadConstants
    {
    }
}
