// Stand-in written from the program's callers: namespace Monosyne.Retry is used here but not held by this program.

namespace Monosyne.Retry
{
}
