// Stand-in written from the program's callers: namespace ResponseIconReplacement is used here but not held by this program.

namespace ResponseIconReplacement
{
}
