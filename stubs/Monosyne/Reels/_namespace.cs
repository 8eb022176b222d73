// Stand-in written from the program's callers: namespace Monosyne.Reels is used here but not held by this program.

namespace Monosyne.Reels
{
}
