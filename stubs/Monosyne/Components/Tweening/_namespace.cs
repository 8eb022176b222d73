// Stand-in written from the program's callers: namespace Monosyne.Components.Tweening is used here but not held by this program.

namespace Monosyne.Components.Tweening
{
}
