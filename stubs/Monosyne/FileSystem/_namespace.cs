// Stand-in written from the program's callers: namespace Monosyne.FileSystem is used here but not held by this program.

namespace Monosyne.FileSystem
{
}
