// Stand-in written from the program's callers: namespace Monosyne.Fade is used here but not held by this program.

namespace Monosyne.Fade
{
}
