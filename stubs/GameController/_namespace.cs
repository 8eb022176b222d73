// Stand-in written from the program's callers: namespace GameController is used here but not held by this program.

namespace GameController
{
}
