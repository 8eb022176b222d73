// Stand-in written from the program's callers: namespace Monosyne.Attributes is used here but not held by this program.

namespace Monosyne.Attributes
{
}
