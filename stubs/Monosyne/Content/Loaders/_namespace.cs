// Stand-in written from the program's callers: namespace Monosyne.Content.Loaders is used here but not held by this program.

namespace Monosyne.Content.Loaders
{
}
