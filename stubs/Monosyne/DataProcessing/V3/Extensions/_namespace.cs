// Stand-in written from the program's callers: namespace Monosyne.DataProcessing.V3.Extensions is used here but not held by this program.

namespace Monosyne.DataProcessing.V3.Extensions
{
}
