// Stand-in written from the program's callers: namespace SM.BaseGame.Scene is used here but not held by this program.

namespace SM.BaseGame.Scene
{
}
