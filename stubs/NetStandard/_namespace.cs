// Stand-in written from the program's callers: namespace NetStandard is used here but not held by this program.

namespace NetStandard
{
}
