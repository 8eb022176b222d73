// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Slots.GameSystem.StateMachine.Default0.Based is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.GameSystem.StateMachine.Default0.Based
{
}
