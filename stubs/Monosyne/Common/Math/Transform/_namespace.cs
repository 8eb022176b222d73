// Stand-in written from the program's callers: namespace Monosyne.Common.Math.Transform is used here but not held by this program.

namespace Monosyne.Common.Math.Transform
{
}
