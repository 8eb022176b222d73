// Stand-in written from the program's callers: namespace BRITEVEX.AddOnAdv.Popups is used here but not held by this program.

namespace BRITEVEX.AddOnAdv.Popups
{
}
