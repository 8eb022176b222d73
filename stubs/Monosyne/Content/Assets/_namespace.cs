// Stand-in written from the program's callers: namespace Monosyne.Content.Assets is used here but not held by this program.

namespace Monosyne.Content.Assets
{
}
