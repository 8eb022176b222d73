// Stand-in written from the program's callers: namespace BRITEVEX.Refactored.States.Dynamic is used here but not held by this program.

namespace BRITEVEX.Refactored.States.Dynamic
{
}
