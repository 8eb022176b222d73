// Stand-in written from the program's callers: namespace BRITEVEX.Machines.StateMachine.Slot is used here but not held by this program.

namespace BRITEVEX.Machines.StateMachine.Slot
{
}
