// Stand-in written from the program's callers: namespace ResourcesLoading is used here but not held by this program.

namespace ResourcesLoading
{
}
