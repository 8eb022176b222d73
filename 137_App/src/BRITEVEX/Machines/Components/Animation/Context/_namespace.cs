// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Components.Animation.Context is used here but not held by this program.

namespace BRITEVEX.Machines.Components.Animation.Context
{
}
