// Stand-in written from the program's callers: namespace BRITEVEX.Shared.Stash.Popup.Animation is used here but not held by this program.

namespace BRITEVEX.Shared.Stash.Popup.Animation
{
}
