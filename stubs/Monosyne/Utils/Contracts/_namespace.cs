// Stand-in written from the program's callers: namespace Monosyne.Utils.Contracts is used here but not held by this program.

namespace Monosyne.Utils.Contracts
{
}
