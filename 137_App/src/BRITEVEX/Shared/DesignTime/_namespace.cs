// Stand-in written from the program's callers: namespace BRITEVEX.Shared.DesignTime is used here but not held by this program.

namespace BRITEVEX.Shared.DesignTime
{
}
