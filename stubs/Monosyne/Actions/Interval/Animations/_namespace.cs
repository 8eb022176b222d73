// Stand-in written from the program's callers: namespace Monosyne.Actions.Interval.Animations is used here but not held by this program.

namespace Monosyne.Actions.Interval.Animations
{
}
