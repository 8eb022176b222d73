// Stand-in written from the program's callers: namespace GameModeManager.Unity.Controllers is used here but not held by this program.

namespace GameModeManager.Unity.Controllers
{
}
