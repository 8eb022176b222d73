// Stand-in written from the program's callers: namespace Info is used here but not held by this program.

namespace Info
{
}
