// Stand-in written from the program's callers: namespace Monosyne.Actions.Base is used here but not held by this program.

namespace Monosyne.Actions.Base
{
}
