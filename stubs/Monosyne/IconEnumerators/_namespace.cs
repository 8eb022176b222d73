// Stand-in written from the program's callers: namespace Monosyne.IconEnumerators is used here but not held by this program.

namespace Monosyne.IconEnumerators
{
}
