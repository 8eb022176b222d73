// Stand-in written from the program's callers: namespace Monosyne.Time is used here but not held by this program.

namespace Monosyne.Time
{
}
