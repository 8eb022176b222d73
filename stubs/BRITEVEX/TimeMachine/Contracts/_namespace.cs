// Stand-in written from the program's callers: namespace BRITEVEX.TimeMachine.Contracts is used here but not held by this program.

namespace BRITEVEX.TimeMachine.Contracts
{
}
