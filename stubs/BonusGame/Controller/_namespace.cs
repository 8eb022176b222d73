// Stand-in written from the program's callers: namespace BonusGame.Controller is used here but not held by this program.

namespace BonusGame.Controller
{
}
