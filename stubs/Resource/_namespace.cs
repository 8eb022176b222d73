// Stand-in written from the program's callers: namespace Resource is used here but not held by this program.

namespace Resource
{
}
