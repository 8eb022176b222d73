// Stand-in written from the program's callers: namespace Shared.View.Arena is used here but not held by this program.

namespace Shared.View.Arena
{
}
