// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Constants.DynamicAssets is used here but not held by this program.

namespace BRITEVEX.Machines.Constants.DynamicAssets
{
}
