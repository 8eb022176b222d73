// Stand-in written from the program's callers: namespace BRITEVEX.CommonViews.OldUI is used here but not held by this program.

namespace BRITEVEX.CommonViews.OldUI
{
}
