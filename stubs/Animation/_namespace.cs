// Stand-in written from the program's callers: namespace Animation is used here but not held by this program.

namespace Animation
{
}
