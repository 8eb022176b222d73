// Stand-in written from the program's callers: namespace Monosyne.IO is used here but not held by this program.

namespace Monosyne.IO
{
}
