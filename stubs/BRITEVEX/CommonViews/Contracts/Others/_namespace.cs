// Stand-in written from the program's callers: namespace BRITEVEX.CommonViews.Contracts.Others is used here but not held by this program.

namespace BRITEVEX.CommonViews.Contracts.Others
{
}
