// Stand-in written from the program's callers: namespace Monosyne.ArtManipulation.CommonActions is used here but not held by this program.

namespace Monosyne.ArtManipulation.CommonActions
{
}
