// Stand-in written from the program's callers: namespace Networking.Api is used here but not held by this program.

namespace Networking.Api
{
}
