// Stand-in written from the program's callers: namespace Model.ReelActions is used here but not held by this program.

namespace Model.ReelActions
{
}
