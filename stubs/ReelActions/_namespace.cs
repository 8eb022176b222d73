// Stand-in written from the program's callers: namespace ReelActions is used here but not held by this program.

namespace ReelActions
{
}
