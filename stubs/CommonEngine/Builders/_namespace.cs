// Stand-in written from the program's callers: namespace CommonEngine.Builders is used here but not held by this program.

namespace CommonEngine.Builders
{
}
