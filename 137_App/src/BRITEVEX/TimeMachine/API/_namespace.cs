// Stand-in written from the program's callers: namespace BRITEVEX.TimeMachine.API is used here but not held by this program.

namespace BRITEVEX.TimeMachine.API
{
}
