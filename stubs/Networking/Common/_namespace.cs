// Stand-in written from the program's callers: namespace Networking.Common is used here but not held by this program.

namespace Networking.Common
{
}
