// Stand-in written from the program's callers: namespace BRITEVEX.Machines.ProjectCommon.Components.AllInOneStackBook is used here but not held by this program.

namespace BRITEVEX.Machines.ProjectCommon.Components.AllInOneStackBook
{
}
