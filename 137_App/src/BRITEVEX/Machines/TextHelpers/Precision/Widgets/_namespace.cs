// Stand-in written from the program's callers: namespace BRITEVEX.Machines.TextHelpers.Precision.Widgets is used here but not held by this program.

namespace BRITEVEX.Machines.TextHelpers.Precision.Widgets
{
}
