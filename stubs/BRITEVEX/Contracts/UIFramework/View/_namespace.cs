// Stand-in written from the program's callers: namespace BRITEVEX.Contracts.UIFramework.View is used here but not held by this program.

namespace BRITEVEX.Contracts.UIFramework.View
{
}
