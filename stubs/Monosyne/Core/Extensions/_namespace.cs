// Stand-in written from the program's callers: namespace Monosyne.Core.Extensions is used here but not held by this program.

namespace Monosyne.Core.Extensions
{
}
