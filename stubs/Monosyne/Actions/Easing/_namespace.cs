// Stand-in written from the program's callers: namespace Monosyne.Actions.Easing is used here but not held by this program.

namespace Monosyne.Actions.Easing
{
}
