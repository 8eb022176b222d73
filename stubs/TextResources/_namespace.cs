// Stand-in written from the program's callers: namespace TextResources is used here but not held by this program.

namespace TextResources
{
}
