// Stand-in written from the program's callers: namespace Monosyne.Components.Base is used here but not held by this program.

namespace Monosyne.Components.Base
{
}
