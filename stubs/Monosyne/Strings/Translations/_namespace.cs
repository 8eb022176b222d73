// Stand-in written from the program's callers: namespace Monosyne.Strings.Translations is used here but not held by this program.

namespace Monosyne.Strings.Translations
{
}
