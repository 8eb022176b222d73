// Stand-in written from the program's callers: namespace Networking.Utils is used here but not held by this program.

namespace Networking.Utils
{
}
