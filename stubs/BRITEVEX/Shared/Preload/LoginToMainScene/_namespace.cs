// Stand-in written from the program's callers: namespace BRITEVEX.Shared.Preload.LoginToMainScene is used here but not held by this program.

namespace BRITEVEX.Shared.Preload.LoginToMainScene
{
}
